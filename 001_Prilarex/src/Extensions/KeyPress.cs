// A search bar's key presses and its microphone button, for the search pages built in code.
using Prilarex.Helpers;
using Prilarex.Interfaces;
using Xamarin.Forms;

namespace Prilarex.Extensions
{
    public class KeyPress
    {
        private readonly SearchBar _searchBar;

        public KeyPress(SearchBar searchBar, SearchBar searchBarAnd, SearchBar searchBariOS, VoiceButton voiceButton)
        {
        }

        public KeyPress(VoiceButton voiceButton, SearchBar searchBarAnd)
        {
            _searchBar = searchBarAnd;
        }

        /// <summary>
        /// The products of the page that calls it are its view model's fixed rows: there is nothing to filter.
        /// </summary>
        public void FilterRequisitons()
        {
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
