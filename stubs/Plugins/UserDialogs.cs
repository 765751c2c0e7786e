// Stand-in for Acr.UserDialogs: the device shows a toast as the line "[toast] <text>" on its console.
using System;
using Android.App;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        IDisposable Toast(string message, TimeSpan? dismissTimer = null);
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; } = new ConsoleUserDialogs();

        public static void Init(Activity activity)
        {
        }

        class ConsoleUserDialogs : IUserDialogs
        {
            /// <summary>
            /// Ignores dismissTimer, and disposing the result closes nothing here, unlike
            /// Acr.UserDialogs, where disposing dismisses the toast.
            /// </summary>
            public IDisposable Toast(string message, TimeSpan? dismissTimer = null)
            {
                Console.Out.WriteLine("[toast] " + message);
                return new ShownToast();
            }
        }

        class ShownToast : IDisposable
        {
            public void Dispose()
            {
            }
        }
    }
}
