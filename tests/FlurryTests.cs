/*
 * Checks that FlurryApi on Android turns each call into the expected FlurryAgent calls, by
 * capturing everything written to the console and comparing it line by line. The constructor sets
 * the main activity and redirects Console.Out before each test. Dispose undoes that setup: it
 * restores the console, takes the instance's session handlers off AppPlatform's static events, and
 * sets the three static flags back to false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ActionLib.FlurryIntegration;
using ActionLib.Platforms;
using ActionLib.Platforms.Android;
using Android.App;
using Xunit;

namespace ActionLibTests
{
    /// <summary>
    /// The expected session lines print this type's name, so those strings depend on it.
    /// </summary>
    class GameActivity : Activity
    {
    }

    /// <summary>
    /// Reads the lines that the FlurryAgent stand-in writes for each call it gets.
    /// </summary>
    public class FlurryTests : IDisposable
    {
        /// <summary>
        /// Kept so Dispose can put back the real console writer.
        /// </summary>
        readonly TextWriter _console = Console.Out;
        readonly StringWriter _agentCalls = new StringWriter();

        public FlurryTests()
        {
            AndroidPlatform.mainActivity = new GameActivity();
            Console.SetOut(_agentCalls);
        }

        public void Dispose()
        {
            Console.SetOut(_console);
            // The cast holds because these tests run on the Android platform.
            var api = (FlurryApiAndroid) FlurryApi.instance;
            AppPlatform.appActivateEvent -= api.OnStartActivity;
            AppPlatform.appDeactivateEvent -= api.OnStopActivity;
            FlurryApi.showDebugMessages = FlurryApi.showEventMessages = FlurryApi.crashReportingEnabled = false;
        }

        string[] agentCalls()
        {
            // The last call also ends with a newline, and RemoveEmptyEntries drops the empty entry
            // this leaves after it.
            return _agentCalls.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void flurryReportsEventsAndSessions()
        {
            // The flags are set before initialize because the expected setup lines come before
            // OnStartSession.
            FlurryApi.showDebugMessages = FlurryApi.showEventMessages = FlurryApi.crashReportingEnabled = true;
            FlurryApi.initialize("KEY");
            var flurry = FlurryApi.instance;
            Assert.True(flurry.isInitialized);

            flurry.logEvent("start");
            flurry.logEvent("level", "number", "2");
            flurry.logTimedEvent("boss", new Dictionary<string, string> { { "name", "dragon" } });
            flurry.endTimedEvent("boss");
            flurry.endTimedEvent("boss", "result", "won");
            flurry.logError("save", "failed", new IOException("disk full"));
            // Deactivating ends the session and activating starts a new one with the same key,
            // which gives the last two expected lines.
            AppPlatform.deactivate();
            AppPlatform.activate();

            // endTimedEvent with no parameters still prints an empty map, "{}".
            Assert.Equal(new[] {
                "FlurryAgent.SetLogEnabled(True)",
                "FlurryAgent.SetLogLevel(2)",
                "FlurryAgent.SetLogEvents(True)",
                "FlurryAgent.SetCaptureUncaughtExceptions(True)",
                "FlurryAgent.OnStartSession(GameActivity, key=KEY)",
                "FlurryAgent.LogEvent(start, timed=False)",
                "FlurryAgent.LogEvent(level, {number=2}, timed=False)",
                "FlurryAgent.LogEvent(boss, {name=dragon}, timed=True)",
                "FlurryAgent.EndTimedEvent(boss, {})",
                "FlurryAgent.EndTimedEvent(boss, {result=won})",
                "FlurryAgent.OnError(save, failed, disk full)",
                "FlurryAgent.OnEndSession(GameActivity)",
                "FlurryAgent.OnStartSession(GameActivity, key=KEY)",
            }, agentCalls());
        }

        [Fact]
        public void flurryWithFlagsOffOnlyStartsTheSession()
        {
            // The flags are all false here, so no setup lines appear, and a timed event with no
            // parameters prints no braces at all.
            FlurryApi.initialize("KEY");
            FlurryApi.instance.logTimedEvent("boss");

            Assert.Equal(new[] {
                "FlurryAgent.OnStartSession(GameActivity, key=KEY)",
                "FlurryAgent.LogEvent(boss, timed=True)",
            }, agentCalls());
        }
    }
}
