// The stand-in device: launches the installed app's activities as Android does, drives its
// services, keeps its notifications, runs its main looper and answers its file chooser. It prints a
// line for each thing it does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Webkit;
using Xamarin.Essentials;

namespace Android.Host
{
    public static class DeviceHost
    {
        // Device settings that the host sets.
        public static Assembly App;
        public static string AppDirectory = AppContext.BaseDirectory;
        public static float Density = 1;
        public static BuildVersionCodes SdkInt = BuildVersionCodes.O;
        public static Location Fix;

        public static readonly List<string> Log = new List<string>();
        internal static readonly NotificationManager NotificationManager = new NotificationManager();
        static readonly Dictionary<Type, Activity> activities = new Dictionary<Type, Activity>();
        static readonly Dictionary<Type, Service> services = new Dictionary<Type, Service>();
        static int lastStartId;
        static (Activity Activity, int RequestCode)? resultRequest;

        public static IReadOnlyDictionary<int, Notification> Notifications => NotificationManager.Shown;

        /// <summary>
        /// The page's web view, once the app has rendered it.
        /// </summary>
        public static WebView WebView { get; internal set; }

        internal static void Print(string line)
        {
            lock (Log)
            {
                Log.Add(line);
            }
            Console.WriteLine("[device] " + line);
        }

        /// <summary>
        /// A plain launch without an intent; a VIEW intent goes only to an activity whose
        /// IntentFilter matches its link. Returns the activity, or null when none handles it.
        /// </summary>
        public static Activity Launch(Intent intent = null)
        {
            intent = intent ?? new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher);
            var type = App.GetTypes().FirstOrDefault(t => Handles(t, intent));
            if (type == null)
            {
                Print("no app handles " + intent);
                return null;
            }
            Print("launch " + type.Name + " with " + intent);
            if (type.GetCustomAttribute<ActivityAttribute>().LaunchMode == Content.PM.LaunchMode.SingleTask && activities.TryGetValue(type, out var activity))
            {
                Looper.MainLooper.Post(() => activity.PerformNewIntent(intent), 0);
            }
            else
            {
                activity = (Activity)Activator.CreateInstance(type);
                activity.Intent = intent;
                activities[type] = activity;
                Looper.MainLooper.Post(() => activity.PerformCreate(null), 0);
            }
            RunUntilIdle();
            return activity;
        }

        static bool Handles(Type type, Intent intent)
        {
            if (intent.Action == Intent.ActionMain)
                return type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true;
            if (intent.Data == null || !Uri.TryCreate(intent.Data.ToString(), UriKind.Absolute, out var link))
                return false;
            return type.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action)
                && f.DataScheme == link.Scheme && f.DataHost == link.Host && link.AbsolutePath.StartsWith(f.DataPathPrefix ?? ""));
        }

        /// <summary>
        /// Runs the main looper for the given time.
        /// </summary>
        public static void Run(TimeSpan time) => Looper.MainLooper.Run(time);

        static void RunUntilIdle() => Looper.MainLooper.Run(TimeSpan.FromSeconds(30), () => Looper.MainLooper.IsIdle);

        /// <summary>
        /// The user removes the app's task: its activities go and its running services hear of it.
        /// </summary>
        public static void RemoveTask()
        {
            Print("task removed");
            var rootIntent = activities.Values.FirstOrDefault()?.Intent;
            activities.Clear();
            WebView = null;
            foreach (var service in services.Values.ToList())
            {
                service.OnTaskRemoved(rootIntent);
            }
        }

        internal static void StartService(Intent intent)
        {
            var type = intent.Component;
            if (type?.GetCustomAttribute<ServiceAttribute>() == null)
            {
                Print("no service declared for " + intent);
                return;
            }
            if (!services.TryGetValue(type, out var service))
            {
                services[type] = service = (Service)Activator.CreateInstance(type);
                Print("service created: " + type.Name);
                service.OnCreate();
            }
            Print("service started: " + type.Name + " with " + intent);
            service.OnStartCommand(intent, 0, ++lastStartId);
        }

        /// <summary>
        /// The system recreates a sticky service that is no longer running, as after killing the
        /// app's process: a new instance, started with a null intent.
        /// </summary>
        public static void RecreateService(Type type)
        {
            var service = services[type] = (Service)Activator.CreateInstance(type);
            Print("service recreated: " + type.Name);
            service.OnCreate();
            service.OnStartCommand(null, 0, ++lastStartId);
        }

        internal static bool StopService(Type type)
        {
            if (!services.Remove(type, out var service))
                return false;
            Print("service destroyed: " + type.Name);
            service.OnDestroy();
            service.StopForeground(true);
            return true;
        }

        internal static void StartActivityForResult(Activity activity, Intent intent, int requestCode)
        {
            resultRequest = (activity, requestCode);
            Print("chooser opened: " + intent);
        }

        /// <summary>
        /// The page asks for a file through its web view; the callback keeps what it receives.
        /// </summary>
        public static ValueCallback AskForFile()
        {
            var callback = new ValueCallback();
            Print("page asks for a file");
            Looper.MainLooper.Post(() => WebView.WebChromeClient.OnShowFileChooser(WebView, callback, null), 0);
            RunUntilIdle();
            return callback;
        }

        /// <summary>
        /// The user picks the file at the Uri, or cancels with null.
        /// </summary>
        public static void AnswerPick(string uri)
        {
            var (activity, requestCode) = resultRequest.Value;
            resultRequest = null;
            Print(uri == null ? "chooser cancelled" : "chooser answered: " + uri);
            var data = uri == null ? null : new Intent().SetData(Net.Uri.Parse(uri));
            Looper.MainLooper.Post(() => activity.PerformActivityResult(requestCode, uri == null ? Result.Canceled : Result.Ok, data), 0);
            RunUntilIdle();
        }
    }

    /// <summary>
    /// What a page hands the web view to receive the files it asked for.
    /// </summary>
    public sealed class ValueCallback : Java.Lang.Object, IValueCallback
    {
        public bool Answered { get; private set; }

        public Java.Lang.Object Value { get; private set; }

        public void OnReceiveValue(Java.Lang.Object value)
        {
            Answered = true;
            Value = value;
            DeviceHost.Print("page received " + (value?.ToString() ?? "null"));
        }
    }
}
