// Stand-in for the rest of Mono.Android and Google Play services that the app calls: the log (to
// the console's error stream), permissions, speech, Bluetooth and Play services availability.
using System;

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string Bluetooth = "android.permission.BLUETOOTH";
            public const string AccessNotificationPolicy = "android.permission.ACCESS_NOTIFICATION_POLICY";
        }
    }
}

namespace Android.Util
{
    public static class Log
    {
        public static int Debug(string tag, string msg) { Console.Error.WriteLine($"D/{tag}: {msg}"); return 0; }
        public static int Debug(string tag, string format, params object[] args) => Debug(tag, string.Format(format, args));
    }
}

namespace Android.Speech
{
    public static class RecognizerIntent
    {
        public const string ActionRecognizeSpeech = "android.speech.action.RECOGNIZE_SPEECH";
        public const string ExtraResults = "android.speech.extra.RESULTS";
        public const string ExtraLanguageModel = "android.speech.extra.LANGUAGE_MODEL";
        public const string LanguageModelFree = "free_form";
        public const string ExtraPrompt = "android.speech.extra.PROMPT";
    }
}

namespace Android.Bluetooth
{
    public class BluetoothManager { }
}

namespace Android.Gms.Common
{
    public static class ConnectionResult
    {
        public const int Success = 0;
    }

    public class GoogleApiAvailability
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();
        public int IsGooglePlayServicesAvailable(Android.Content.Context context) => ConnectionResult.Success;
        public bool IsUserResolvableError(int errorCode) => false;
        public string GetErrorString(int errorCode) => "error " + errorCode;
    }
}
