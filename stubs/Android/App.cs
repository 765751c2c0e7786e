// Stand-in for Android's activity, context, intent and service types (Mono.Android): the members
// the app calls, with the lifecycle that the device stand-in (stubs/AndroidHost) drives.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.OS
{
    public class Bundle
    {
        readonly Dictionary<string, string> values = new Dictionary<string, string>();
        public ICollection<string> KeySet() => values.Keys;
        public string GetString(string key) => values.TryGetValue(key, out var v) ? v : null;
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Fixed at P (28) here. On a device this is the API level of the running system.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }
    }

    public enum BuildVersionCodes { M = 23, P = 28 }
}

namespace Android.Content.PM
{
    public enum Permission { Denied = -1, Granted = 0 }
    public enum ScreenOrientation { Portrait = 1 }
    [Flags] public enum ConfigChanges { Orientation = 128, ScreenSize = 1024 }
}

namespace Android.Content
{
    public class Context
    {
        /// <summary>The app's data folder: PRILAREX_DATA, else prilarex under the user's local data.</summary>
        public Java.IO.File FilesDir => new Java.IO.File(Environment.GetEnvironmentVariable("PRILAREX_DATA")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "prilarex"));

        /// <summary>
        /// Always granted here. Android answers by what the user has granted the app.
        /// </summary>
        public virtual Permission CheckSelfPermission(string permission) => Permission.Granted;
        public virtual ComponentName StartService(Intent service) => Android.App.Application.StartService(this, service);
        public virtual bool StopService(Intent service) => Android.App.Application.StopService(service);
        public virtual void StartActivityForResult(Intent intent, int requestCode) => Android.App.Application.StartActivityForResult(intent, requestCode);
    }

    public class ComponentName { }

    public class Intent
    {
        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(Context context, Type type) { Component = type; }
        public string Action { get; }
        public Type Component { get; }
        public Bundle Extras { get; private set; }
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();
        public Intent PutExtra(string name, string value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, int value) { extras[name] = value; return this; }
        public Intent PutStringArrayListExtra(string name, IList<string> value) { extras[name] = value; return this; }
        public IList<string> GetStringArrayListExtra(string name) => extras.TryGetValue(name, out var v) ? (IList<string>)v : null;
    }
}

namespace Java.IO
{
    public class File
    {
        /// <summary>
        /// Creates the directory as a side effect. A java.io.File only holds the path and creates
        /// nothing.
        /// </summary>
        public File(string path) { AbsolutePath = path; Directory.CreateDirectory(path); }
        public string AbsolutePath { get; }
    }
}

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1 }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ServiceAttribute : Attribute { }

    public enum StartCommandResult { NotSticky = 2, Sticky = 1 }
    [Flags] public enum StartCommandFlags { None = 0 }

    /// <summary>The process-wide part of Android: the application context and the running services.</summary>
    public class Application : Context
    {
        public static Context Context { get; } = new Application();
        static readonly Dictionary<Type, Service> services = new Dictionary<Type, Service>();
        static int startId;

        /// <summary>The activity in front, which receives the results of the activities it starts.</summary>
        public static Activity Current { get; internal set; }
        /// <summary>The request that an activity started for a result is waiting on (speech, camera...).</summary>
        public static (Intent Intent, int RequestCode)? PendingRequest { get; set; }

        internal static ComponentName StartService(Context context, Intent intent)
        {
            if (!services.TryGetValue(intent.Component, out var service))
            {
                service = (Service)Activator.CreateInstance(intent.Component);
                services[intent.Component] = service;
                service.OnCreate();
            }
            service.OnStartCommand(intent, StartCommandFlags.None, ++startId);
            return new ComponentName();
        }

        internal static bool StopService(Intent intent)
        {
            if (!services.TryGetValue(intent.Component, out var service)) return false;
            services.Remove(intent.Component);
            service.OnDestroy();
            return true;
        }

        internal static void StartActivityForResult(Intent intent, int requestCode) => PendingRequest = (intent, requestCode);
    }

    public abstract class Service : Context
    {
        public virtual void OnCreate() { }
        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.NotSticky;
        public virtual void OnDestroy() { }
        public abstract IBinder OnBind(Intent intent);
    }

    public class Activity : Context
    {
        public Intent Intent { get; set; } = new Intent();

        protected virtual void OnCreate(Bundle savedInstanceState) { Application.Current = this; }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }

        public virtual bool ShouldShowRequestPermissionRationale(string permission) => false;
        /// <summary>
        /// Answers at once, without a dialog, by CheckSelfPermission, which grants everything.
        /// Android asks the user and calls OnRequestPermissionsResult later.
        /// </summary>
        public virtual void RequestPermissions(string[] permissions, int requestCode)
        {
            var granted = Array.ConvertAll(permissions, p => CheckSelfPermission(p));
            OnRequestPermissionsResult(requestCode, permissions, granted);
        }
        /// <summary>
        /// Does nothing here. Android closes the activity.
        /// </summary>
        public void Finish() { }

        // The launcher's calls: the device stand-in starts, stops and answers the activity through these.
        public void PerformCreate(Bundle state) => OnCreate(state);
        public void PerformStart() { OnStart(); OnResume(); }
        public void PerformStop() { OnPause(); OnStop(); }
        public void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
    }
}

namespace Android.OS
{
    public interface IBinder { }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}
