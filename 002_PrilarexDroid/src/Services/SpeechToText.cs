/*
 * Asks Android's speech recogniser, through the activity in front, for free-form speech with
 * request code 10. The recogniser's answer comes back to the app as an "STT" message. The
 * constructor's subscription turns each such message into a textChanged event that carries the
 * heard text.
 */
using System;
using Android.Content;
using Android.Speech;
using Plugin.CurrentActivity;
using Prilarex.Helpers;
using Prilarex.Interfaces;
using Xamarin.Forms;

[assembly: Dependency(typeof(Prilarex.Droid.Services.SpeechToText))]
namespace Prilarex.Droid.Services
{
    /// <summary>
    /// Starts the speech recogniser; MainActivity's OnActivityResult sends what it heard as "STT".
    /// </summary>
    public class SpeechToText : ISpeechToText
    {
        private const int VOICE = 10;

        public event EventHandler<EventArgsVoiceRecognition> textChanged;

        public SpeechToText()
        {
            MessagingCenter.Subscribe<IMessageSender, string>(this, "STT", (sender, text) => textChanged?.Invoke(this, new EventArgsVoiceRecognition(text, true)));
        }

        public void Start()
        {
            var intent = new Intent(RecognizerIntent.ActionRecognizeSpeech);
            intent.PutExtra(RecognizerIntent.ExtraLanguageModel, RecognizerIntent.LanguageModelFree);
            // The recogniser shows this prompt, which asks the user to say the product they are
            // looking for.
            intent.PutExtra(RecognizerIntent.ExtraPrompt, "Fale o produto que procura");
            CrossCurrentActivity.Current.Activity.StartActivityForResult(intent, VOICE);
        }

        public void Stop()
        {
        }
    }
}
