using System;
using Prilarex.Models;

namespace Prilarex.Services.Facebook
{
    /// <summary>
    /// The callback receives a FacebookUser and a string when login finishes.
    /// </summary>
    public interface IFacebookManager
    {
        /// <summary>
        /// Logins the specified on login complete.
        /// </summary>
        /// <param name="OnLoginComplete">On login complete.</param>
        void Login(Action<FacebookUser, string> OnLoginComplete);

        /// <summary>
        /// Logout Facebook user.
        /// </summary>
        void Logout();
    }
}
