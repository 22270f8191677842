// Stand-in for Xamarin.Android's Android.App.Activity, which does not run here: an empty class
// that an app's main activity derives from and that is handed to FlurryAgent's session calls.
namespace Android.App
{
    public class Activity
    {
    }
}
