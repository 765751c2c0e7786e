/*
 * Static facade over the settings store from the Settings plugin that exposes each stored value as
 * a typed property. Every property reads and writes under a key equal to its own name through
 * nameof. Renaming a property therefore changes its key, and values saved under the old name are
 * no longer read.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace Prilarex.Helpers
{
    /// <summary>
    /// This is the Settings static class that can be used in your Core solution or in any
    /// of your client applications. All settings are laid out the same exact way with getters
    /// and setters. 
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Evaluated on every access instead of being stored in a field, so each getter and setter
        /// asks CrossSettings.Current for the store.
        /// </summary>
        private static ISettings AppSettings => CrossSettings.Current;

        public static string GeneralSettings
        {
            // A missing key reads as an empty string, not null, so callers should check for
            // emptiness to detect an unset value.
            get => AppSettings.GetValueOrDefault(nameof(GeneralSettings), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(GeneralSettings), value);
        }

        public static string HoraDataUltimoEnvio
        {
            get => AppSettings.GetValueOrDefault(nameof(HoraDataUltimoEnvio), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(HoraDataUltimoEnvio), value);
        }

        public static string IdCripCad
        {
            get => AppSettings.GetValueOrDefault(nameof(IdCripCad), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(IdCripCad), value);
        }

        public static string IdEncarte
        {
            get => AppSettings.GetValueOrDefault(nameof(IdEncarte), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(IdEncarte), value);
        }

        public static string IdPesquisa
        {
            get => AppSettings.GetValueOrDefault(nameof(IdPesquisa), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(IdPesquisa), value);
        }

        public static string RegistrationID
        {
            get => AppSettings.GetValueOrDefault(nameof(RegistrationID), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(RegistrationID), value);
        }
        public static string PnsHandle
        {
            get => AppSettings.GetValueOrDefault(nameof(PnsHandle), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(PnsHandle), value);
        }
        public static bool PopUpOfertas
        {
            // Reads as false until a value has been written.
            get => AppSettings.GetValueOrDefault(nameof(PopUpOfertas), false);
            set => AppSettings.AddOrUpdateValue(nameof(PopUpOfertas), value);
        }
    }
}
