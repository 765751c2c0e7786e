using Xamarin.Forms;

namespace Prilarex.Interfaces
{
    /// <summary>
    /// The search bar's microphone button.
    /// </summary>
    public class VoiceButton : Button
    {
    }
}
