// Stand-in for Mono.Android's Android.App: activities, services and notifications, whose lifecycle
// the stand-in device drives.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Host;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public bool Exported { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) => Actions = actions;

        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
        public string DataHost { get; set; }
        public string DataPathPrefix { get; set; }
        public bool AutoVerify { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Exported { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }

    public class Application : Content.Context
    {
        public static Content.Context Context { get; } = new Application();
    }

    public class Activity : Content.Context
    {
        public Intent Intent { get; internal set; }

        public Window Window { get; } = new Window();

        /// <summary>
        /// Only prints the resource id, unlike Android, which applies the theme to the activity.
        /// </summary>
        public void SetTheme(int resId) => DeviceHost.Print("theme set: 0x" + resId.ToString("x"));

        public void StartActivityForResult(Intent intent, int requestCode) => DeviceHost.StartActivityForResult(this, intent, requestCode);

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        protected virtual void OnDestroy()
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        internal void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);

        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);

        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
    }

    public enum StartCommandResult
    {
        Sticky = 1
    }

    [Flags]
    public enum StartCommandFlags
    {
    }

    public abstract class Service : Content.Context
    {
        int? foregroundId;

        public abstract IBinder OnBind(Intent intent);

        public virtual void OnCreate()
        {
        }

        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;

        public virtual void OnTaskRemoved(Intent rootIntent)
        {
        }

        public virtual void OnDestroy()
        {
        }

        public void StartForeground(int id, Notification notification)
        {
            foregroundId = id;
            DeviceHost.NotificationManager.Notify(id, notification);
        }

        public void StopForeground(bool removeNotification)
        {
            if (removeNotification && foregroundId.HasValue)
            {
                DeviceHost.NotificationManager.Cancel(foregroundId.Value);
            }
            foregroundId = null;
        }

        public void StopSelf() => DeviceHost.StopService(GetType());
    }

    public class ActivityManager : Java.Lang.Object
    {
    }

    public class PendingIntent : Java.Lang.Object
    {
        readonly Intent intent;

        PendingIntent(Intent intent, PendingIntentFlags flags)
        {
            // Android 12 (S) and later refuse a PendingIntent that declares no mutability.
            if (DeviceHost.SdkInt >= BuildVersionCodes.S && !flags.HasFlag(PendingIntentFlags.Immutable))
                throw new ArgumentException("Targeting S+ requires that FLAG_IMMUTABLE or FLAG_MUTABLE be specified when creating a PendingIntent.");
            this.intent = intent;
        }

        /// <summary>
        /// Context and request code are ignored here. On Android the request code helps tell apart
        /// pending intents for equal intents, and UpdateCurrent replaces the extras of an existing
        /// one.
        /// </summary>
        public static PendingIntent GetActivity(Content.Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(intent, flags);

        public static PendingIntent GetService(Content.Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(intent, flags);

        public override string ToString() => intent.ToString();
    }

    [Flags]
    public enum PendingIntentFlags
    {
        Immutable = 0x4000000,
        UpdateCurrent = 0x8000000
    }

    public enum NotificationImportance
    {
        Low = 2,
        Default = 3
    }

    public class NotificationChannel : Java.Lang.Object
    {
        /// <summary>
        /// Name and importance are dropped in this stub, while Android keeps both on the channel.
        /// </summary>
        public NotificationChannel(string id, string name, NotificationImportance importance) => Id = id;

        public string Id { get; }

        public string Description { get; set; }
    }

    /// <summary>
    /// Keeps the device's channels and the notifications on show.
    /// </summary>
    public class NotificationManager : Java.Lang.Object
    {
        internal readonly Dictionary<string, NotificationChannel> Channels = new Dictionary<string, NotificationChannel>();
        internal readonly Dictionary<int, Notification> Shown = new Dictionary<int, Notification>();

        public void CreateNotificationChannel(NotificationChannel channel) => Channels[channel.Id] = channel;

        /// <summary>
        /// Shows the notification whatever its channel. Android 8 and later do not show a
        /// notification whose channel was never created.
        /// </summary>
        public void Notify(int id, Notification notification)
        {
            Shown[id] = notification;
            DeviceHost.Print("notification " + id + " shown: " + notification);
        }

        public void Cancel(int id)
        {
            if (Shown.Remove(id))
            {
                DeviceHost.Print("notification " + id + " cancelled");
            }
        }
    }

    public class Notification : Java.Lang.Object
    {
        internal string Title;
        internal string Text;
        internal string ChannelId;
        internal int SmallIcon;
        internal PendingIntent ContentIntent;

        public override string ToString() => "'" + Title + "' '" + Text + "' channel " + ChannelId + " icon 0x" + SmallIcon.ToString("x") + " opens " + ContentIntent;

        public class Builder : Java.Lang.Object
        {
            readonly Notification notification = new Notification();

            public Builder(Content.Context context)
            {
            }

            public Builder(Content.Context context, string channelId) => notification.ChannelId = channelId;

            public Builder SetSmallIcon(int icon)
            {
                notification.SmallIcon = icon;
                return this;
            }

            /// <summary>
            /// The colour is ignored here. Android uses it as the notification's accent colour.
            /// </summary>
            public Builder SetColor(int argb) => this;

            public Builder SetContentIntent(PendingIntent intent)
            {
                notification.ContentIntent = intent;
                return this;
            }

            /// <summary>
            /// Not kept here. On Android an ongoing notification cannot be swiped away.
            /// </summary>
            public Builder SetOngoing(bool ongoing) => this;

            public Notification Build() => notification;
        }

        public class Action : Java.Lang.Object
        {
            public class Builder : Java.Lang.Object
            {
                /// <summary>
                /// Icon, title and intent are dropped, so the built Action is empty, unlike
                /// Android's, which carries them.
                /// </summary>
                public Builder(int icon, string title, PendingIntent intent)
                {
                }

                public Action Build() => new Action();
            }
        }
    }
}
