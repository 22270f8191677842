// Stand-in for the Flurry analytics SDK's FlurryAgent, a service that is not rebuilt here. It
// sends nothing: each call writes one line to the console naming the call and its arguments, so a
// run shows what the game reported.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;

namespace Com.Flurry.Android
{
    public static class FlurryAgent
    {
        public static void SetLogEnabled(bool enabled)
        {
            write("SetLogEnabled", enabled);
        }

        public static void SetLogLevel(int level)
        {
            write("SetLogLevel", level);
        }

        public static void SetLogEvents(bool enabled)
        {
            write("SetLogEvents", enabled);
        }

        public static void SetCaptureUncaughtExceptions(bool enabled)
        {
            write("SetCaptureUncaughtExceptions", enabled);
        }

        /// <summary>
        /// Flurry's real OnStartSession starts an analytics session for the activity; this stub
        /// keeps no session state, so a start, an end or a repeat is only printed.
        /// </summary>
        public static void OnStartSession(Activity activity, string apiKey)
        {
            write("OnStartSession", nameOf(activity), "key=" + apiKey);
        }

        public static void OnEndSession(Activity activity)
        {
            write("OnEndSession", nameOf(activity));
        }

        public static void LogEvent(string eventName, bool timed)
        {
            write("LogEvent", eventName, "timed=" + timed);
        }

        public static void LogEvent(string eventName, IDictionary<string, string> parameters, bool timed)
        {
            write("LogEvent", eventName, format(parameters), "timed=" + timed);
        }

        public static void EndTimedEvent(string eventName, IDictionary<string, string> parameters)
        {
            write("EndTimedEvent", eventName, format(parameters));
        }

        public static void OnError(string errorId, string message, string exceptionMessage)
        {
            write("OnError", errorId, message, exceptionMessage);
        }

        static string nameOf(Activity activity)
        {
            return activity == null ? "null" : activity.GetType().Name;
        }

        static string format(IDictionary<string, string> parameters)
        {
            if (parameters == null) return "{}";
            return "{" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}";
        }

        static void write(string call, params object[] args)
        {
            Console.WriteLine("FlurryAgent.{0}({1})", call, string.Join(", ", args));
        }
    }
}
