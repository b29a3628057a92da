using SkiaSharp;
using Xamarin.Forms.GoogleMaps;

namespace Mobile.Services
{
    /// <summary>
    /// Loads an image asset for the screen density, as a bitmap or as a map descriptor.
    /// </summary>
    public interface ISKBitmapFactory
    {
        SKBitmap GetBitmap(string imagePath);
        BitmapDescriptor GetBitmapDescriptor(string imagePath);
    }
}
