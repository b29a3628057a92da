/*
 * Registered as the Forms dependency for IAppVersion, it reads the installed package's info from
 * the PackageManager with no extra flags, returning either the version name string or the integer
 * version code.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;

using Mobile.Services;

[assembly: Xamarin.Forms.Dependency(typeof(Mobile.Droid.Version_Android))]
namespace Mobile.Droid
{
    public class Version_Android : IAppVersion
    {
        public string GetVersion()
        {
            var context = Application.Context;
            return context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
        }
        public int GetBuild()
        {
            var context = Application.Context;
            return context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionCode;
        }

    }
}
