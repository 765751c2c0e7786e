using System;
using Android.App;
using Android.Content;

namespace Prilarex.Droid
{
    /// <summary>
    /// The result an activity started for a result handed back.
    /// </summary>
    public class ActivityResultEventArgs : EventArgs
    {
        public int RequestCode { get; set; }
        public Result ResultCode { get; set; }
        public Intent Data { get; set; }
    }
}
