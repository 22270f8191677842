using Android.App;

namespace ActionLib.Platforms.Android
{
    public static class AndroidPlatform
    {
        /// <summary>
        /// Set by the app's main activity.
        /// </summary>
        public static Activity mainActivity;
    }
}
