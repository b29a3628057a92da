// Stand-in for Mono.Android's Android.Views, .Webkit, .Net and .Graphics: the window, the web view
// with its chrome client, Uris and colours.
using System;
using Android.Host;

namespace Android.Views
{
    [Flags]
    public enum WindowManagerFlags
    {
        Secure = 0x2000
    }

    public class Window : Java.Lang.Object
    {
        /// <summary>
        /// Only prints the masked flags, whereas Android applies them to the window.
        /// </summary>
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => DeviceHost.Print("window flags: " + (flags & mask));
    }
}

namespace Android.Webkit
{
    public interface IValueCallback
    {
        void OnReceiveValue(Java.Lang.Object value);
    }

    public class WebChromeClient : Java.Lang.Object
    {
        public virtual bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams) => false;

        public abstract class FileChooserParams : Java.Lang.Object
        {
        }
    }

    public class WebView : Java.Lang.Object
    {
        public WebView(Content.Context context)
        {
        }

        public WebChromeClient WebChromeClient { get; private set; }

        public void SetWebChromeClient(WebChromeClient client) => WebChromeClient = client;

        public void ClearCache(bool includeDiskFiles)
        {
        }

        /// <summary>
        /// Only prints the URL. Android loads and shows the page.
        /// </summary>
        public void LoadUrl(string url) => DeviceHost.Print("web view loads " + url);
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;

        Uri(string text) => this.text = text;

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => text;
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;

        Color(int argb) => this.argb = argb;

        public static Color Red => new Color(unchecked((int)0xFFFF0000));

        public int ToArgb() => argb;
    }
}
