using System;

namespace Prilarex.Helpers
{
    /// <summary>
    /// The text the speech recogniser heard.
    /// </summary>
    public class EventArgsVoiceRecognition : EventArgs
    {
        public EventArgsVoiceRecognition(string text, bool isFinal)
        {
            Text = text;
            IsFinal = isFinal;
        }

        public string Text { get; }
        public bool IsFinal { get; }
    }
}
