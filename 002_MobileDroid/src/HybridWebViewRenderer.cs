/*
 * Makes HTML file inputs in the Forms WebView on Android open a system document picker. The
 * renderer clears the WebView cache and installs CusWebChromeClient. That client's
 * OnShowFileChooser passes the WebView's callback to a lambda, which stores it in the static
 * MainActivity.UploadMessage and starts a chooser activity. MainActivity.OnActivityResult later
 * answers that stored callback with the picked URI or with null. The static UploadMessage is the
 * only state the two classes share.
 */
using System;

using Android.Webkit;
using Mobile;
using Mobile.Droid;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Content;

using System.Diagnostics.Contracts;

[assembly: ExportRenderer(typeof(Xamarin.Forms.WebView), typeof(HybridWebViewRenderer))]
namespace Mobile.Droid
{
    public class HybridWebViewRenderer : WebViewRenderer
    {
        public HybridWebViewRenderer(Android.Content.Context context) : base(context)
        {
            
        }
        internal static int FILECHOOSER_RESULTCODE = 1;

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);


            // Passing true also deletes disk-cached files, not only the in-memory cache.
            Control.ClearCache(true);

            CusWebChromeClient client = new CusWebChromeClient(
                     new Action<IValueCallback, Java.Lang.String, Java.Lang.String>(
                         (uploadMsg, acceptType, capture) =>
                         {
                             MainActivity.UploadMessage = uploadMsg;

                             // Both branches use MainActivity's request code, so its
                             // OnActivityResult receives the result; the cast assumes the view is
                             // hosted in MainActivity.
                             if (Android.OS.Build.VERSION.SdkInt < Android.OS.BuildVersionCodes.Kitkat)
                             {

                                 Intent i = new Intent(Intent.ActionGetContent);
                                 i.SetType("*/*");
                                 ((MainActivity)Context).StartActivityForResult(
                                     Intent.CreateChooser(i, "File Chooser"), MainActivity.FILECHOOSER_RESULTCODE);
                             }
                             else
                             {
                                 //Does not support image filter
                                 Intent i = new Intent(Intent.ActionOpenDocument);
                                 i.AddCategory(Intent.CategoryOpenable);
                                 i.SetType("*/*");
                                 ((MainActivity)Context).StartActivityForResult(
                                    Intent.CreateChooser(i, "File Chooser"), MainActivity.FILECHOOSER_RESULTCODE);
                             }
                         }));

            Control.SetWebChromeClient(client);
        }
    }

    public class CusWebChromeClient : WebChromeClient
    {
        Action<IValueCallback, Java.Lang.String, Java.Lang.String> _callback;

        public CusWebChromeClient(Action<IValueCallback, Java.Lang.String, Java.Lang.String> callback)
        {
            _callback = callback;
        }

        public override bool OnShowFileChooser(Android.Webkit.WebView webView, IValueCallback filePathCallback, WebChromeClient.FileChooserParams fileChooserParams)
        {
            // acceptType and capture are passed as null, so the file types the page asks for do
            // not reach the intent.
            _callback(filePathCallback, null, null);
            // Returning true tells the WebView that the app has taken filePathCallback and will
            // answer it.
            return true;
        }

    }
}
