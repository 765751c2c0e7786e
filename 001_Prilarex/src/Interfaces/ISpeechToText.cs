/*
 * Starts and stops voice recognition, reporting recognized text through an event.
 */
using System;
using Prilarex.Helpers;

namespace Prilarex.Interfaces
{
    public interface ISpeechToText
    {
        void Start();
        void Stop();
        event EventHandler<EventArgsVoiceRecognition> textChanged;
    }
}
