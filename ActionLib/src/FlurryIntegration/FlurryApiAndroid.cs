/*
 * Android implementation that sends each hook to the Flurry agent, using the current main activity
 * as the session context. Starting the session applies the static debug, event-log and
 * crash-capture flags, then ties session start and end to the app's activate and deactivate
 * events.
 */
using System;
using System.Collections.Generic;
using Android.App;
using ActionLib.Platforms;
using ActionLib.Platforms.Android;

namespace ActionLib.FlurryIntegration
{
	public class FlurryApiAndroid : FlurryApi {
	
		/// <summary>
		/// Read on every call, so each session call uses whichever activity is the main one at that
		/// moment.
		/// </summary>
		private Activity activity {
			get { return AndroidPlatform.mainActivity; }
		}

		public FlurryApiAndroid ()
		{
		}

		protected override void startSessionImpl() 
		{
			if (showDebugMessages) 
			{
				Com.Flurry.Android.FlurryAgent.SetLogEnabled(true);
				Com.Flurry.Android.FlurryAgent.SetLogLevel(2);
			}
			
			if (showEventMessages) 
			{
				Com.Flurry.Android.FlurryAgent.SetLogEvents(true);
			}
			
			if (crashReportingEnabled)
			{
				Com.Flurry.Android.FlurryAgent.SetCaptureUncaughtExceptions (true);
			}

			// The subscriptions cover later activations; the direct OnStartActivity call opens the
			// first session because the app is already active when this runs.
			AppPlatform.appActivateEvent += OnStartActivity;
			AppPlatform.appDeactivateEvent += OnStopActivity;
			OnStartActivity();
		}
		
		protected override void logEventImpl(string eventName, Dictionary<string,string> props, bool timed) 
		{
			if(props == null)
			{
				Com.Flurry.Android.FlurryAgent.LogEvent(eventName, timed);
			}
			else
			{
				Com.Flurry.Android.FlurryAgent.LogEvent(eventName, props, timed);
			}
		}
		
		protected override void endTimedEventImpl(string eventName, Dictionary<string,string> props) 
		{
			Com.Flurry.Android.FlurryAgent.EndTimedEvent(eventName, props);
		}
		
		/// <summary>
		/// exception must not be null, since its Message is read and only that text is sent.
		/// </summary>
		protected override void logErrorImpl(string errorId, string message, Exception exception) 
		{ 
			Com.Flurry.Android.FlurryAgent.OnError(errorId, message, exception.Message);
		}

		public void OnStartActivity() {
			Com.Flurry.Android.FlurryAgent.OnStartSession(activity, apiKey);
		}
		
		public void OnStopActivity() {
			Com.Flurry.Android.FlurryAgent.OnEndSession(activity);
		}
	}
}
