using System;

namespace ActionLib.Platforms
{
    /// <summary>
    /// The app's activation state; the platform's host calls activate when the app comes to the
    /// front and deactivate when it goes to the back.
    /// </summary>
    public static class AppPlatform
    {
        public static event Action appActivateEvent;
        public static event Action appDeactivateEvent;

        public static void activate()
        {
            if (appActivateEvent != null) appActivateEvent();
        }

        public static void deactivate()
        {
            if (appDeactivateEvent != null) appDeactivateEvent();
        }
    }
}
