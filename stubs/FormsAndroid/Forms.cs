// Stand-in for Xamarin.Forms' Android Forms.Init: gives Xamarin.Forms the platform services of an Android phone
// (the UI thread, timers, the ticker, named sizes, opening uris), the system styles, the store of
// Application.Properties in the app's data folder, and hands page alerts to the device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        static readonly object subscriber = new object();
        static bool initialized;

        public static void SetFlags(params string[] flags) => Device.SetFlags(flags);

        public static void Init(Activity activity, Bundle bundle)
        {
            if (initialized) return;
            initialized = true;
            Device.PlatformServices = new AndroidPlatformServices(activity);
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(new AndroidSystemResourcesProvider());
            DependencyService.RegisterSingleton<IDeserializer>(new AndroidDeserializer());
            // The real Android platform answers these signals with native dialogs; here each one
            // only waits in DeviceDialogs until the device calls SetResult.
            MessagingCenter.Subscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName, (page, arguments) => DeviceDialogs.Show(arguments));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(subscriber, Page.ActionSheetSignalName, (page, arguments) => DeviceDialogs.Show(arguments));
            MessagingCenter.Subscribe<Page, PromptArguments>(subscriber, Page.PromptSignalName, (page, arguments) => DeviceDialogs.Show(arguments));
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    class AndroidPlatformServices : IPlatformServices
    {
        static readonly HttpClient client = new HttpClient();
        readonly Activity activity;

        public AndroidPlatformServices(Activity activity) { this.activity = activity; }

        public bool IsInvokeRequired => !UiThread.Main.IsCurrent;
        public string RuntimePlatform => Device.Android;
        /// <summary>
        /// Always light in this stub, unlike the real Android services, which follow the system's
        /// night mode.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => UiThread.Main.Post(action);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            void Tick() { if (callback()) UiThread.Main.PostDelayed(interval, Tick); }
            UiThread.Main.PostDelayed(interval, Tick);
        }

        public Ticker CreateTicker() => new AndroidTicker();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        /// <summary>
        /// The real Android services open the uri in another app; this stub only writes it to the
        /// console.
        /// </summary>
        public void OpenUriAction(Uri uri) => Console.WriteLine($"[open] {uri}");
        public void QuitApplication() => activity.Finish();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            var response = await client.GetAsync(uri, cancellationToken);
            return await response.Content.ReadAsStreamAsync();
        }

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).Replace("-", "").ToLowerInvariant();
        }

        public IIsolatedStorageFile GetUserStoreForApplication() =>
            new AndroidIsolatedStorageFile(Path.Combine(global::Android.App.Application.Context.FilesDir.AbsolutePath, "IsolatedStorage"));

        // No native views are drawn, so there is nothing native to measure.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();
    }

    /// <summary>The app's isolated storage (where Xamarin.Forms caches downloaded images): a folder in the app's data folder.</summary>
    class AndroidIsolatedStorageFile : IIsolatedStorageFile
    {
        readonly string root;

        public AndroidIsolatedStorageFile(string root) { this.root = root; }

        string Full(string path) => Path.Combine(root, path);

        public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(Full(path)); return Task.CompletedTask; }
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTime(Full(path))));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }

    /// <summary>Drives animations from the UI thread at about 60 frames a second while any runs; one frame is
    /// queued at a time, also when the timer is enabled again before a queued frame has run.</summary>
    class AndroidTicker : Ticker
    {
        bool enabled, queued;

        protected override void EnableTimer()
        {
            enabled = true;
            Queue();
        }

        protected override void DisableTimer() => enabled = false;

        void Queue()
        {
            if (queued) return;
            queued = true;
            // The real Android ticker runs on the display's frame callbacks; here each frame just
            // waits a fixed 16 milliseconds.
            UiThread.Main.PostDelayed(TimeSpan.FromMilliseconds(16), Frame);
        }

        void Frame()
        {
            queued = false;
            if (!enabled) return;
            SendSignals();
            if (enabled) Queue();
        }
    }

    class AndroidSystemResourcesProvider : ISystemResourcesProvider
    {
        /// <summary>
        /// Each style here is empty, unlike the real provider, which fills them from Android's text
        /// appearances.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary
        {
            [Device.Styles.TitleStyleKey] = new Style(typeof(Label)),
            [Device.Styles.SubtitleStyleKey] = new Style(typeof(Label)),
            [Device.Styles.BodyStyleKey] = new Style(typeof(Label)),
            [Device.Styles.CaptionStyleKey] = new Style(typeof(Label)),
            [Device.Styles.ListItemTextStyleKey] = new Style(typeof(Label)),
            [Device.Styles.ListItemDetailTextStyleKey] = new Style(typeof(Label)),
        };
    }

    /// <summary>Keeps Application.Properties in a file in the app's data folder, each value with its type.</summary>
    class AndroidDeserializer : IDeserializer
    {
        /// <summary>
        /// The real Xamarin.Forms store is a PropertyStore.forms file in isolated storage, written
        /// with DataContractSerializer; this stub keeps JSON in the files folder instead.
        /// </summary>
        static string FilePath => Path.Combine(global::Android.App.Application.Context.FilesDir.AbsolutePath, "PropertyStore.json");

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            IDictionary<string, object> properties = new Dictionary<string, object>();
            var path = FilePath;
            if (File.Exists(path))
                foreach (var entry in JObject.Parse(File.ReadAllText(path)))
                    properties[entry.Key] = entry.Value["value"].ToObject(Type.GetType((string)entry.Value["type"]));
            return Task.FromResult(properties);
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            var store = new JObject();
            foreach (var entry in properties)
                if (entry.Value != null)
                    store[entry.Key] = new JObject { ["type"] = $"{entry.Value.GetType().FullName}, {entry.Value.GetType().Assembly.GetName().Name}", ["value"] = JToken.FromObject(entry.Value) };
            File.WriteAllText(FilePath, store.ToString(Formatting.Indented));
            return Task.CompletedTask;
        }
    }
}
