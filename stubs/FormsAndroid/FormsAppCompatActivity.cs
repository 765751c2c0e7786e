// Stand-in for Xamarin.Forms' FormsAppCompatActivity: the activity that hosts a Xamarin.Forms application and
// drives its lifecycle (start, sleep) from the activity's.
using Android.App;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        public static int TabLayoutResource, ToolbarResource;

        Application application;
        bool started;

        protected void LoadApplication(Application application)
        {
            this.application = application;
            Application.Current = application;
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (application == null || started) return;
            started = true;
            application.SendStart();
        }

        protected override void OnStop()
        {
            base.OnStop();
            application?.SendSleep();
        }
    }
}
