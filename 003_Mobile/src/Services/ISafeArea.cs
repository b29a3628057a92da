using Xamarin.Forms;

namespace Mobile.Services
{
    /// <summary>
    /// Insets of the screen area that the page may use.
    /// </summary>
    public interface ISafeArea
    {
        Thickness Get();
    }
}
