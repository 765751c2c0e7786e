/*
 * Declares key/value storage plus two named settings for the user's name and id.
 */
namespace Prilarex.Contracts.Services.General
{
    /// <summary>
    /// Settings service.
    /// </summary>
    public interface ISettingsService
    {
        #region
        /// <summary>
        /// Values are stored as strings, so callers convert any other type themselves.
        /// </summary>
        void AddItem(string key, string value);
        string GetItem(string key);
        string UserNameSetting
        {
            get;
            set;
        }
        string UserIdSetting
        {
            get;
            set;
        }
        #endregion
    }
}
