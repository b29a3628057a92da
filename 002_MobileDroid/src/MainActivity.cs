/*
 * Launcher activity that boots the Forms app and starts the location service. It first drops
 * replayed deep-link data, then sets the theme, layouts and Forms flags. Platform libraries are
 * initialised before LoadApplication. It also completes file picks started by the WebView renderer
 * by answering the static UploadMessage callback. Permission results are forwarded to Essentials
 * and to PermissionsHandler.
 */
using System;

using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.OS;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Net;

using Plugin.CurrentActivity;
using ZXing.Net.Mobile.Android;
using Xamarin.Essentials;
using Acr.UserDialogs;

namespace Mobile.Droid
{
    /// <summary>
    /// SingleTask keeps one instance, so a later link launch reuses it through OnNewIntent; the
    /// listed ConfigurationChanges stop a rotation or resize from recreating the activity.
    /// </summary>
    [Activity(Theme = "@style/MyTheme.Splash", MainLauncher = true, LaunchMode = LaunchMode.SingleTask, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, Exported = true)]
    [IntentFilter(new[] {Intent.ActionView }, DataScheme = "https", DataHost = "bramero-alpha.com", DataPathPrefix = "/show-qr", Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, AutoVerify = true)]
    public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        internal static int FILECHOOSER_RESULTCODE = 1;
        // Set by the WebView renderer when a chooser opens and cleared after each answer, so a
        // stale callback is not answered twice.
        public static IValueCallback UploadMessage;

        Intent startServiceIntent;
        Intent stopServiceIntent;

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent intent)
        {
            if (requestCode == FILECHOOSER_RESULTCODE)
            {
                if (null == UploadMessage)
                    return;
                // A cancelled pick or missing data intent gives null; for example, Result.Canceled
                // answers the page with null, meaning no file was chosen.
                var result = intent == null || resultCode != Result.Ok ? null : intent.Data;
                if (result == null)
                {
                    UploadMessage.OnReceiveValue(null);
                    UploadMessage = null;
                }
                else
                {
                    UploadMessage.OnReceiveValue(new Android.Net.Uri[] { result });
                    UploadMessage = null;
                }
            }
            else
                base.OnActivityResult(requestCode, resultCode, intent);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // An activity reopened from recents receives its original intent again, so the
            // deep-link data is removed to keep it from being handled a second time.
            if (Intent.Flags.HasFlag(ActivityFlags.LaunchedFromHistory))
            {
                if (Intent.Data != null)
                    if (Intent.Data.ToString().Contains("https://bramero-alpha.com/show-qr/"))
                    {
                        Intent.SetData(null);
                    }
            }
            // The secure flag makes the system block screenshots and showing the window on
            // non-secure displays.
            Window.SetFlags(WindowManagerFlags.Secure, WindowManagerFlags.Secure);
            // The splash theme is swapped and the bar layouts set before base.OnCreate, which
            // reads them.
            SetTheme(Resource.Style.MainTheme);
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            base.OnCreate(savedInstanceState);

            // Forms flags have to be set before Forms.Init below.
            Xamarin.Forms.Forms.SetFlags("Shell_Experimental", "Visual_Experimental", "CollectionView_Experimental", "FastRenderers_Experimental", "CarouselView_Experimental", "IndicatorView_Experimental", "Brush_Experimental");

            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            UserDialogs.Init(() => this);
            Xamarin.Forms.Forms.Init(this, savedInstanceState);
            Xamarin.Forms.FormsMaterial.Init(this, savedInstanceState);
            Xamarin.FormsGoogleMaps.Init(this, savedInstanceState);
            CrossCurrentActivity.Current.Init(this, savedInstanceState);

            //Initialize LocalNotifictionPlugin
            Plugin.LocalNotification.NotificationCenter.CreateNotificationChannel();

            ZXing.Net.Mobile.Forms.Android.Platform.Init();


            // ScreenDensity is set before LoadApplication constructs App.
            App.ScreenDensity = Resources.DisplayMetrics.Density;
            LoadApplication(new App());
            startService();
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
        }

        void startService()
        {
            // The stop intent is built now and kept in a field; only the start intent is sent
            // here.
            startServiceIntent = new Intent(this, typeof(Location.LocationService));
            // The location service tells start from stop by these actions.
            startServiceIntent.SetAction(Location.Constants.ACTION_START_SERVICE);
            stopServiceIntent = new Intent(this, typeof(Location.LocationService));
            stopServiceIntent.SetAction(Location.Constants.ACTION_STOP_SERVICE);

            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                StartForegroundService(startServiceIntent);
            }
            else
            {
                StartService(startServiceIntent);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            // Essentials and PermissionsHandler both get the same results before the base handler
            // runs.
            PermissionsHandler.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }


    }
}
