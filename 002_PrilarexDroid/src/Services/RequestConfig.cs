using System;
using Android.Content;
using Plugin.CurrentActivity;
using Prilarex.Droid.Services;
using Prilarex.Interfaces;
using Xamarin.Forms;

[assembly: Dependency(typeof(RequestConfig))]
namespace Prilarex.Droid.Services
{
    /// <summary>
    /// Android's side of the app's requests to turn device settings on. Only the markets' location
    /// request is made.
    /// </summary>
    public class RequestConfig : IRequestConfig
    {
        const int RequestLocationSettings = 2;

        /// <summary>
        /// Opens Android's location settings for the user to turn location on; the markets load
        /// meanwhile.
        /// </summary>
        public bool HabilitarLocationMercado()
        {
            CrossCurrentActivity.Current.Activity.StartActivityForResult(new Intent(Android.Provider.Settings.ActionLocationSourceSettings), RequestLocationSettings);
            return true;
        }

        public bool HabilitarBluetooth() => throw new NotImplementedException();
        public bool HabilitarLocation() => throw new NotImplementedException();
        public bool GetBestProvider() => throw new NotImplementedException();
    }
}
