// Stand-in for Mono.Android's Android.Content, .Content.PM, .Content.Res and .Util: contexts and
// intents that hand on to the stand-in device, and the installed app's manifest and assets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.Host;
using Android.OS;
using Android.Util;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string NotificationService = "notification";

        public Resources Resources => new Resources();

        public AssetManager Assets => new AssetManager();

        public PackageManager PackageManager => new PackageManager();

        public string PackageName => PackageManager.Manifest.Attribute("package").Value;

        /// <summary>
        /// Only the notification service exists here, and any other name gives null, whereas
        /// Android serves many system services.
        /// </summary>
        public Java.Lang.Object GetSystemService(string name) => name == NotificationService ? DeviceHost.NotificationManager : null;

        public void StartService(Intent service) => DeviceHost.StartService(service);

        /// <summary>
        /// Same as StartService in this stub. Android 8 and later treat it as an error when the
        /// started service does not call StartForeground within a few seconds.
        /// </summary>
        public void StartForegroundService(Intent service) => DeviceHost.StartService(service);

        public bool StopService(Intent name) => DeviceHost.StopService(name.Component);
    }

    [Flags]
    public enum ActivityFlags
    {
        LaunchedFromHistory = 0x100000,
        SingleTop = 0x20000000
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionOpenDocument = "android.intent.action.OPEN_DOCUMENT";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string CategoryOpenable = "android.intent.category.OPENABLE";

        internal System.Type Component;
        readonly List<string> categories = new List<string>();
        string mimeType;
        Intent target;
        string title;

        public Intent()
        {
        }

        public Intent(string action) => Action = action;

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context packageContext, System.Type type) => Component = type;

        public string Action { get; private set; }

        public ActivityFlags Flags { get; private set; }

        public Android.Net.Uri Data { get; private set; }

        public Bundle Extras { get; } = new Bundle();

        public static Intent CreateChooser(Intent target, string title) => new Intent(ActionChooser) { target = target, title = title };

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent SetType(string type)
        {
            mimeType = type;
            return this;
        }

        public Intent AddCategory(string category)
        {
            categories.Add(category);
            return this;
        }

        public Intent PutExtra(string name, bool value)
        {
            Extras.Values[name] = value;
            return this;
        }

        public Intent PutExtras(Bundle extras)
        {
            foreach (var value in extras.Values)
            {
                Extras.Values[value.Key] = value.Value;
            }
            return this;
        }

        public override string ToString()
        {
            var parts = new List<string>();
            if (title != null) parts.Add("'" + title + "'");
            if (Action != null) parts.Add("act=" + Action);
            if (categories.Count > 0) parts.Add("cat=" + string.Join(",", categories));
            if (Data != null) parts.Add("dat=" + Data);
            if (mimeType != null) parts.Add("typ=" + mimeType);
            if (Flags != 0) parts.Add("flg=" + Flags);
            if (Component != null) parts.Add("cmp=" + Component.Name);
            if (Extras.Values.Count > 0) parts.Add("extras=" + Extras);
            if (target != null) parts.Add("for " + target);
            return "Intent { " + string.Join(" ", parts) + " }";
        }
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode
    {
        Multiple,
        SingleTop,
        SingleTask,
        SingleInstance
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    [Flags]
    public enum PackageInfoFlags
    {
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string VersionName { get; internal set; }

        public int VersionCode { get; internal set; }
    }

    /// <summary>
    /// Reads the installed app's Properties/AndroidManifest.xml.
    /// </summary>
    public class PackageManager : Java.Lang.Object
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        internal static XElement Manifest => XDocument.Load(Path.Combine(DeviceHost.AppDirectory, "Properties", "AndroidManifest.xml")).Root;

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            var manifest = Manifest;
            // A package other than the manifest's throws InvalidOperationException here, where
            // Android throws PackageManager.NameNotFoundException.
            if (manifest.Attribute("package").Value != packageName)
                throw new InvalidOperationException("Package not installed: " + packageName);
            return new PackageInfo()
            {
                VersionName = manifest.Attribute(android + "versionName").Value,
                VersionCode = int.Parse(manifest.Attribute(android + "versionCode").Value)
            };
        }
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public DisplayMetrics DisplayMetrics => new DisplayMetrics() { Density = DeviceHost.Density };
    }

    /// <summary>
    /// Opens files from the installed app's Assets folder.
    /// </summary>
    public class AssetManager : Java.Lang.Object
    {
        public Stream Open(string fileName) => File.OpenRead(Path.Combine(DeviceHost.AppDirectory, "Assets", fileName));
    }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; internal set; }
    }
}
