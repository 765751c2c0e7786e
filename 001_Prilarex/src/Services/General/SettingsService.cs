/*
 * Reads and writes string values in the platform store of Plugin.Settings. The two properties use
 * their own names as keys; for example, UserNameSetting is kept under "UserNameSetting".
 */
using Plugin.Settings;
using Prilarex.Contracts.Services.General;

namespace Prilarex.Services.General
{
    /// <summary>
    /// String settings kept through Plugin.Settings.
    /// </summary>
    public class SettingsService : ISettingsService
    {
        public void AddItem(string key, string value) => CrossSettings.Current.AddOrUpdateValue(key, value);

        /// <summary>
        /// An unset key gives an empty string.
        /// </summary>
        public string GetItem(string key) => CrossSettings.Current.GetValueOrDefault(key, string.Empty);

        public string UserNameSetting
        {
            get => GetItem(nameof(UserNameSetting));
            set => AddItem(nameof(UserNameSetting), value);
        }

        public string UserIdSetting
        {
            get => GetItem(nameof(UserIdSetting));
            set => AddItem(nameof(UserIdSetting), value);
        }
    }
}
