// A search bar's key presses and its microphone button: the members the search pages call (the speech comes with the voice issue).
using Prilarex.Interfaces;
using Xamarin.Forms;

namespace Prilarex.Extensions
{
    public class KeyPress
    {
        public KeyPress(SearchBar searchBar, SearchBar searchBarAnd, SearchBar searchBariOS, VoiceButton voiceButton)
        {
        }

        public KeyPress(VoiceButton voiceButton, SearchBar searchBarAnd)
        {
        }

        public void FilterRequisitons()
        {
        }

        public void StartSpeech()
        {
        }
    }
}
