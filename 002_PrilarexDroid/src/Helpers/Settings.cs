namespace Prilarex.Droid.Helpers
{
    public static class Settings
    {
        /// <summary>
        /// The log tag of the activity.
        /// </summary>
        public const string ActivityType = "MainActivity";
    }
}
