// A search bar's key presses and its microphone button, for the search pages built in code.
using Prilarex.Helpers;
using Prilarex.Interfaces;
using Prilarex.ViewModels;
using Xamarin.Forms;

namespace Prilarex.Extensions
{
    public class KeyPress
    {
        private readonly SearchBar _searchBar;

        public KeyPress(SearchBar searchBar, SearchBar searchBarAnd, SearchBar searchBariOS, VoiceButton voiceButton)
        {
            _searchBar = searchBar;
        }

        public KeyPress(VoiceButton voiceButton, SearchBar searchBarAnd)
        {
            _searchBar = searchBarAnd;
        }

        /// <summary>
        /// The page's rows are loaded again, keeping those with a product named by the bar's text;
        /// an empty bar keeps them all.
        /// </summary>
        public void FilterRequisitons()
        {
            var viewModel = (ProductsDeliveryViewModel)_searchBar.BindingContext;
            viewModel.Filter = _searchBar.Text;
            viewModel.RefreshCommand.Execute(null);
        }

        /// <summary>
        /// Starts the speech recogniser; what it hears goes in the search bar and is searched as a
        /// typed search is.
        /// </summary>
        public void StartSpeech()
        {
            var speech = DependencyService.Get<ISpeechToText>();
            speech.textChanged -= OnSpeechRecognized;
            speech.textChanged += OnSpeechRecognized;
            speech.Start();
        }

        private void OnSpeechRecognized(object sender, EventArgsVoiceRecognition e)
        {
            ((ISpeechToText)sender).textChanged -= OnSpeechRecognized;
            if (e.Text == "No input")
                return;
            _searchBar.Text = e.Text;
            _searchBar.OnSearchButtonPressed();
        }
    }
}
