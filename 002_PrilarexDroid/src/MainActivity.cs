/*
 * Hosts the shared Xamarin.Forms app on Android. OnCreate sets up Forms and its plugins, checks
 * Google Play Services, asks for the notification-policy permission, starts the beacon service and
 * loads the shared App with a local database path and a tag. Speech-recognition results that
 * return with request code VOICE are passed on through MessagingCenter under "STT". The beacon
 * service follows visibility: OnStop stops it, and OnRestart publishes
 * StartLongRunningTaskMessage, which the subscription made in OnCreate answers by starting it
 * again. Permission results go to the Permissions plugin.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using System;
using System.Collections.Generic;
using Android.Util;
using Android.Speech;
using Acr.UserDialogs;
using Plugin.InputKit.Platforms.Droid;
using Android.Bluetooth;
using ImageCircle.Forms.Plugin.Droid;
using Prilarex.Droid.Helpers;
using Prilarex.Interfaces;
using Xamarin.Forms;
using Rg.Plugins.Popup;
using FFImageLoading.Forms.Platform;
using Plugin.Permissions;
using Plugin.CurrentActivity;
using Android.Gms.Common;

namespace Prilarex.Droid
{
    [Activity(Label = "Sample SuperClube", Icon = "@mipmap/ic_launcher_adaptive_fore", Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait, MainLauncher = false, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity, IMessageSender
    {

        /// <summary>
        /// Request code OnActivityResult uses to recognise speech-recognition results, so whatever
        /// launches the recognizer must pass this same value, 10.
        /// </summary>
        private readonly int VOICE = 10;
        /// <summary>
        /// Starts with an empty delegate, so raising the event cannot hit a null reference even
        /// with no subscribers.
        /// </summary>
        public event EventHandler<ActivityResultEventArgs> ActivityResult = delegate { };
        /// <summary>
        /// Used as the log tag in IsPlayServicesAvailable and handed to the App constructor
        /// together with the database path.
        /// </summary>
        public string Tag = "MainActivity";
        public string dbPathMessageBeacon;

        const string URGENT_CHANNEL = "com.prilarex.sample";
        public string idcript;

        /// <summary>
        /// Requested together by VerificaPermissoes under RequestLocationId.
        /// </summary>
        readonly string[] PermissionsLocation =
        {
            Android.Manifest.Permission.AccessCoarseLocation,
            Android.Manifest.Permission.AccessFineLocation

        };
        readonly string[] PermissionsBluetooth =
        {
            Android.Manifest.Permission.Bluetooth
        };

        /// <summary>
        /// Requested by VerifyPermission under request code 123.
        /// </summary>
        readonly string[] AccessNotiPermission =
       {
            Android.Manifest.Permission.AccessNotificationPolicy
        };

        const int RequestLocationId = 0;
        const int RequestBluetoothId = 1;
        public List<string> listadetags;
        public List<string> dadosBeaconsAnt = new List<string>();
        public BluetoothManager _manager;
   

        protected override void OnCreate(Bundle savedInstanceState)
        {



            // Both layout resources are assigned before base.OnCreate so the base activity can use
            // them when it builds its layout.
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;
            base.OnCreate(savedInstanceState);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            // These flags must be set before Forms.Init for the experimental controls to be
            // enabled.
            global::Xamarin.Forms.Forms.SetFlags("CarouselView_Experimental",
                                           "CollectionView_Experimental",
                                          "IndicatorView_Experimental");
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);

            // Full path of the local database file, passed to the App in LoadApplication.
            string path = FileAccessHelper.GetLocalFilePath("listacompras.db3");



            // Writes the value of each non-null extra key of the launching intent to the debug
            // log, with the key and its value read as a string.
            if (Intent.Extras != null)
            {
                foreach (var key in Intent.Extras.KeySet())
                {
                    if (key != null)
                    {
                        var value = Intent.Extras.GetString(key);
                        Log.Debug(Prilarex.Droid.Helpers.Settings.ActivityType, "Key: {0} Value: {1}", key, value);
                    }
                }

            }


            // The boolean result is not used here. When the error cannot be resolved by the user
            // the method calls Finish, but OnCreate still runs to its end.
            IsPlayServicesAvailable();


            Config.Init(this, savedInstanceState);

                Prilarex.Droid.Services.GAService.GetGASInstance().Initialize_NativeGAS(this);
          




            // Lets plugins such as Permissions find the activity that is currently in front.
            CrossCurrentActivity.Current.Init(this, savedInstanceState);

            UserDialogs.Init(this);

            ImageCircleRenderer.Init();

            global::Xamarin.FormsGoogleMaps.Init(this, savedInstanceState);

            ImageCircleRenderer.Init();
            Popup.Init(this, savedInstanceState);
            CachedImageRenderer.Init(true);
            VerifyPermission();


            // Starts the service at once. The subscription on the next line then lets any later
            // StartLongRunningTaskMessage, such as the one from OnRestart, start it again.
            StartBeaconService();
            MessagingCenter.Subscribe<Prilarex.Helpers.StartLongRunningTaskMessage>(this, "StartLongRunningTaskMessage", message => StartBeaconService());
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            // Creates the shared App with the database path and the tag, and shows it in this
            // activity.
            LoadApplication(new Prilarex.App(path, Tag));

        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            // Hands every permission result to Plugin.Permissions, so its pending requests can
            // complete. This includes results for requests made directly through
            // RequestPermissions.
            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // Only VOICE results that come back with Result.Ok are handled. Other request codes
            // and cancelled results go straight to the base call.
            if (requestCode == VOICE)
            {
                if (resultCode == Result.Ok)
                {
                    var result = data.GetStringArrayListExtra(RecognizerIntent.ExtraResults);
                    // The first entry is taken as the recognised text. An empty list sends "No
                    // input", so "STT" listeners still get a reply.
                    if (result.Count != 0)
                    {
                        string textInput = result[0];
                        MessagingCenter.Send<IMessageSender, string>(this, "STT", textInput);

                    }
                    else
                        MessagingCenter.Send<IMessageSender, string>(this, "STT", "No input");

                }
            }
            base.OnActivityResult(requestCode, resultCode, data);
        }



        private void VerifyPermission()
        {
            // Runtime permission checks exist only from API 23 (M). On older versions neither
            // block runs and nothing is requested.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                if (CheckSelfPermission(Android.Manifest.Permission.AccessNotificationPolicy) == Android.Content.PM.Permission.Granted)
                {
                    return;
                }
                else
                {

                    ShouldShowRequestPermissionRationale(Android.Manifest.Permission.AccessNotificationPolicy);
                    RequestPermissions(AccessNotiPermission, 123);
                    return;
                }
            }
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                ShouldShowRequestPermissionRationale(Android.Manifest.Permission.AccessNotificationPolicy);
                RequestPermissions(AccessNotiPermission, 123);
            }
        }

        /// <summary>
        /// Returns true only for ConnectionResult.Success. A user-resolvable error is only logged;
        /// any other error is logged and also finishes the activity. Both cases return false.
        /// </summary>
        public bool IsPlayServicesAvailable()
        {
            var resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            if (resultCode != ConnectionResult.Success)
            {
                if (GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
                    Android.Util.Log.Debug(Tag, "GoogleApiAvailability.Instance.GetErrorString(resultCode) = " + GoogleApiAvailability.Instance.GetErrorString(resultCode));

                else
                {
                    Android.Util.Log.Debug(Tag, "This device is not supported ");
                    Finish();
                }
                return false;
            }
            else
            {
                Android.Util.Log.Debug(Tag, "Google Play Services is available ");
                return true;
            }
        }
        protected override void OnStart()
        {
            base.OnStart();
            // Runs on every OnStart, so location is asked for again each time the activity becomes
            // visible while it is still denied.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                VerificaPermissoes();
            }

            Log.Debug("", "OnStart called");
        }


        private void VerificaPermissoes()
        {
            //Check to see if the location permission has been granted

            if ((CheckSelfPermission(Android.Manifest.Permission.AccessFineLocation) != Android.Content.PM.Permission.Granted) && CheckSelfPermission(Android.Manifest.Permission.AccessCoarseLocation) != Android.Content.PM.Permission.Granted)
            {
                if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
                {
                    ShouldShowRequestPermissionRationale(Android.Manifest.Permission.AccessFineLocation);
                    RequestPermissions(PermissionsLocation, RequestLocationId);
                }
            }

        }


        private void StartBeaconService()
        {

            // This runs from OnCreate and on "StartLongRunningTaskMessage". If the service is already
            // running, Android sends it another start command instead of creating a second instance.
            Intent serviceToStart = new Intent(this, typeof(Services.BeaconService.BeaconService));
            StartService(serviceToStart);
        }




        /// <summary>
        /// Sends the message through MessagingCenter instead of calling StartBeaconService
        /// directly. Every subscriber to StartLongRunningTaskMessage receives it, including the one
        /// made in OnCreate.
        /// </summary>
        protected override void OnRestart()
        {
            base.OnRestart();
            MessagingCenter.Send(new Prilarex.Helpers.StartLongRunningTaskMessage(), "StartLongRunningTaskMessage");
        }

        protected override void OnStop()
        {
            base.OnStop();
            // The beacon service is stopped every time the activity is no longer visible. It is
            // started again on "StartLongRunningTaskMessage", which OnRestart sends.
            Intent serviceToStart = new Intent(this, typeof(Services.BeaconService.BeaconService));
            // Stopping a service that is not running does not throw; StopService just returns
            // false.
            StopService(serviceToStart);
        }

    }
}
