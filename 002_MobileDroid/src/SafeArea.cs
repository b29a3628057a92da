/*
 * Android implementation of ISafeArea that reports zero insets on every side.
 */
using Mobile.Services;
using Xamarin.Forms;

[assembly: Dependency(typeof(Mobile.Droid.SafeArea))]
namespace Mobile.Droid
{
    public class SafeArea : ISafeArea
    {
        public Thickness Get()
        {
            return new Thickness(0);
        }
    }
}
