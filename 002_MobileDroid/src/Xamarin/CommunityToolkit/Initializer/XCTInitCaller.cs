/*
 * Exposes the toolkit's static Helpers.XCT.Init call as an instance method.
 */
namespace Xamarin.CommunityToolkit.Initializer
{
    internal sealed class XCTInitCaller
    {
        public void CallInit() => Helpers.XCT.Init();
    }
}
