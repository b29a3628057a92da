// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android, Forms,
// FormsMaterial). Everything else comes from the real Xamarin.Forms core, which finds the app's
// [ExportRenderer] and [Dependency] registrations through the services put in place here.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Host;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void SetFlags(params string[] flags) => Device.SetFlags(flags);

        public static void Init(Context activity, Bundle bundle)
        {
            Device.PlatformServices = new Platform.Android.PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, Platform.Android.SystemResources>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }

    public static class FormsMaterial
    {
        public static void Init(Context context, Bundle bundle)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }

        public TElement NewElement { get; }
    }

    public class WebViewRenderer
    {
        public WebViewRenderer(Context context) => Context = context;

        public Context Context { get; }

        public global::Android.Webkit.WebView Control { get; private set; }

        public WebView Element { get; private set; }

        public void SetElement(WebView element)
        {
            var oldElement = Element;
            Element = element;
            OnElementChanged(new ElementChangedEventArgs<WebView>(oldElement, element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            if (e.NewElement == null)
                return;
            if (Control == null)
                Control = new global::Android.Webkit.WebView(Context);
            // Only a URL source is loaded here, while the Xamarin.Forms renderer also loads HTML
            // sources.
            if (e.NewElement.Source is UrlWebViewSource source)
                Control.LoadUrl(source.Url);
        }
    }

    public class FormsAppCompatActivity : Activity
    {
        Application application;

        public static int TabLayoutResource { get; set; }

        public static int ToolbarResource { get; set; }

        /// <summary>
        /// Renders the MainPage's WebView with the renderer registered for it, starts the app and
        /// hands it a link that launched the activity.
        /// </summary>
        protected void LoadApplication(Application application)
        {
            this.application = application;
            // In this stub only a ContentPage whose Content is a WebView gets rendered, and no
            // other page or view does, unlike Xamarin.Forms, which renders any MainPage.
            if (application.MainPage is ContentPage page && page.Content is WebView webView)
            {
                var rendererType = Registrar.Registered.GetHandlerType(typeof(WebView)) ?? typeof(WebViewRenderer);
                var renderer = (WebViewRenderer)Activator.CreateInstance(rendererType, this);
                renderer.SetElement(webView);
                DeviceHost.WebView = renderer.Control;
                DeviceHost.Print("page rendered: " + page.GetType().Name + " with " + rendererType.Name);
            }
            application.SendStart();
            SendAppLink(Intent);
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            SendAppLink(intent);
        }

        void SendAppLink(Intent intent)
        {
            if (intent.Action == Intent.ActionView && intent.Data != null)
                application.SendOnAppLinkRequestReceived(new Uri(intent.Data.ToString()));
        }
    }

    sealed class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>
    /// Runs Xamarin.Forms' main-thread work on the device's main looper.
    /// </summary>
    sealed class PlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => !Looper.MainLooper.IsCurrent;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// In this stub the theme is always Unspecified, whereas the real platform reports the
        /// device's light or dark theme.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

        public void BeginInvokeOnMainThread(Action action) => new Handler(Looper.MainLooper).PostDelayed(action, 0);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        /// <summary>
        /// In this stub this and every member below throw NotSupportedException, where
        /// Xamarin.Forms' Android platform implements them; Device.StartTimer, for one, ends up
        /// throwing.
        /// </summary>
        public Ticker CreateTicker() => throw new NotSupportedException();

        public string GetHash(string input) => throw new NotSupportedException();

        public string GetMD5Hash(string input) => throw new NotSupportedException();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => throw new NotSupportedException();

        public Color GetNamedColor(string name) => throw new NotSupportedException();

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        public void OpenUriAction(Uri uri) => throw new NotSupportedException();

        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();

        public void QuitApplication() => throw new NotSupportedException();

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
    }
}
