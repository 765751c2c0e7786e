// The search bars' microphone button.
using Xamarin.Forms;

namespace Prilarex.Interfaces
{
    public class VoiceButton : Button
    {
    }
}
