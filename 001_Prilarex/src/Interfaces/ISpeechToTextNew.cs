/*
 * Starts and stops speech recognition, with no result exposed here.
 */
namespace Prilarex.Interfaces 
{ 
    public interface ISpeechToTextNew 
    {
        void StartSpeechToText();
        void StopSpeechToText();
    }
}
