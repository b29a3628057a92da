// Stand-ins for the Android parts of the plug-ins that MainActivity and the shared app call:
// Xamarin.Forms.GoogleMaps, Xamarin.Essentials (Platform, Geolocation), Acr.UserDialogs,
// Plugin.CurrentActivity, Plugin.LocalNotification, ZXing.Net.Mobile and Xamarin.CommunityToolkit.
// Their inits and permission hand-offs have nothing to set up on the stand-in device.
using System;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.Host;
using Android.OS;

namespace Xamarin
{
    public static class FormsGoogleMaps
    {
        public static void Init(Activity activity, Bundle bundle)
        {
        }
    }
}

namespace Xamarin.Forms.GoogleMaps
{
    /// <summary>
    /// An image for a map marker, kept as its encoded bytes.
    /// </summary>
    public sealed class BitmapDescriptor
    {
        readonly byte[] image;

        internal BitmapDescriptor(byte[] image) => this.image = image;
    }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor FromStream(Stream stream)
        {
            var image = new MemoryStream();
            stream.CopyTo(image);
            return new BitmapDescriptor(image.ToArray());
        }
    }
}

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(Activity activity, Bundle bundle)
        {
        }

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }
    }

    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }

    /// <summary>
    /// The device's location fix is the one the host sets, null when it has none.
    /// </summary>
    public static class Geolocation
    {
        public static Task<Location> GetLastKnownLocationAsync() => Task.FromResult(DeviceHost.Fix);
    }
}

namespace Acr.UserDialogs
{
    public static class UserDialogs
    {
        public static void Init(Func<Activity> topActivityFactory)
        {
        }
    }
}

namespace Plugin.CurrentActivity
{
    public sealed class CrossCurrentActivity
    {
        public static CrossCurrentActivity Current { get; } = new CrossCurrentActivity();

        public void Init(Activity activity, Bundle bundle)
        {
        }
    }
}

namespace Plugin.LocalNotification
{
    public static class NotificationCenter
    {
        public static void CreateNotificationChannel()
        {
        }
    }
}

namespace ZXing.Net.Mobile.Forms.Android
{
    public static class Platform
    {
        public static void Init()
        {
        }
    }
}

namespace ZXing.Net.Mobile.Android
{
    public static class PermissionsHandler
    {
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }
    }
}

namespace Xamarin.CommunityToolkit.Helpers
{
    public static class XCT
    {
        public static void Init()
        {
        }
    }
}
