/*
 * Starts service T with optional extras, using StartForegroundService on Android 8.0 (API 26) and
 * later and plain StartService on older versions.
 */
using Android.Content;
using Android.OS;
using Android.App;

namespace Mobile.Droid
{
    public static class AndroidServiceExtension
    {
        public static void StartForegroundServiceComapt<T>(this Context context, Bundle args = null) where T : Service
        {
            var intent = new Intent(context, typeof(T));

            if (args != null)
            {
                intent.PutExtras(args);
            }

            // From API 26 a service started this way must call StartForeground soon after it
            // starts.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                context.StartForegroundService(intent);
            }
            else
            {
                context.StartService(intent);
            }
        }
    }
}
