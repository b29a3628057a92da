/*
 * Loads PNG assets that match the screen density into SkiaSharp bitmaps and turns them into map
 * marker descriptors. It is registered for the Xamarin.Forms DependencyService.
 * GetBitmapDescriptor calls GetBitmap, then re-encodes the bitmap into a stream for
 * BitmapDescriptorFactory.
 */
using System;
using System.IO;
using Android.App;
using Mobile.Services;
using SkiaSharp;
using Xamarin.Forms.GoogleMaps;

[assembly: Xamarin.Forms.Dependency(typeof(Mobile.Droid.SKBitmapFactory))]
namespace Mobile.Droid
{
    public class SKBitmapFactory : ISKBitmapFactory
    {
        public SKBitmap GetBitmap(string imagePath)
        {
            // Exactly one suffix is added: a density of 1 gives ".png", 1.5 gives "@2x.png" and 3
            // gives "@3x.png".
            if (App.ScreenDensity <= 1)
            {
                imagePath = imagePath + ".png";
            }
            else if (App.ScreenDensity <= 2)
            {
                imagePath = imagePath + "@2x.png";
            }
            if (App.ScreenDensity > 2)
            {
                imagePath = imagePath + "@3x.png";
            }

            try
            {
                // A missing or unreadable asset is caught and returns null, which
                // GetBitmapDescriptor checks.
                using (Stream stream = Application.Context.Assets.Open(imagePath))
                {
                    return SKBitmap.Decode(stream);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public BitmapDescriptor GetBitmapDescriptor(string imagePath)
        {
            var bitmap = GetBitmap(imagePath);
            if (bitmap == null)
            {
                return null;
            }
            // With no arguments, SKImage.Encode produces PNG data.
            var image = SKImage.FromBitmap(bitmap);
            bitmap.Dispose();
            // The descriptor keeps the stream, which frees the encoded data when it is disposed.
            var data = image.Encode().AsStream(true);
            image.Dispose();
            return BitmapDescriptorFactory.FromStream(data);
        }
    }
}
