/*
 * Wraps an analytics agent behind a static singleton. initialize builds the Android
 * implementation, stores the API key on it and starts a session. The public logging methods shape
 * their arguments: a single key/value pair becomes a one-entry dictionary, and calls without
 * properties pass null. They then forward to protected virtual hooks, which do nothing here and
 * are overridden by the platform class. The static flags are read when the session starts, so they
 * must be set before initialize.
 */
using System;
using System.Collections.Generic;
using ActionLib.Common.Logging;
using ActionLib.Platforms.Android;

namespace ActionLib.FlurryIntegration
{
	public class FlurryApi
	{
		public static bool showDebugMessages = false;
		public static bool showEventMessages = false;
		public static bool crashReportingEnabled = false;

		protected static readonly Logger logger = Logger.create<FlurryApi>();

		public static FlurryApi instance {
			get;
			private set;
		}

		protected string apiKey;

		/// <summary>
		/// Reads the static singleton, so it returns true on any object once initialize has run,
		/// not only on the instance that was initialized.
		/// </summary>
		public bool isInitialized {
			get { return instance != null; }
		}

		public FlurryApi()
		{
		}

		/// <summary>
		/// Replaces any existing instance; apiKey is assigned before startSession because the
		/// Android session start reads it.
		/// </summary>
		public static void initialize(string apiKey)
		{

			instance = new FlurryApiAndroid();
			instance.apiKey = apiKey;
			instance.startSession();
		}

		private void startSession()
		{
			startSessionImpl();
		}

		public void logEvent(string eventName) 
		{ 
			logEventImpl(eventName,null,false);
		}


		public void logEvent(string eventName, string key, string value) 
		{
			// A null key makes the collection initializer throw ArgumentNullException before
			// anything is logged.
			var dict = new Dictionary<string, string> 
				{
					{key,value}
				};
			logEventImpl(eventName,dict,false);
		}

		public void logEvent(string eventName, Dictionary<string, string> props) 
		{
			logEventImpl(eventName,props,false);
		}

		public void logTimedEvent(string eventName) 
		{ 
			logEventImpl(eventName,null,true);
		}
		
		public void logTimedEvent(string eventName, string key, string value) 
		{ 
			var dict = new Dictionary<string, string> 
				{
					{key,value}
				};
			logEventImpl(eventName,dict,true);
		}
		
		public void logTimedEvent(string eventName, Dictionary<string, string> props) 
		{
			logEventImpl(eventName,props,true);
		}


		public void endTimedEvent(string eventName) 
		{ 
			endTimedEventImpl(eventName, null);
		}


		public void endTimedEvent(string eventName, string key, string value) 
		{ 
			var dict = new Dictionary<string, string> 
				{
					{key,value}
				};
			endTimedEvent(eventName,dict);
		}


		public void endTimedEvent(string eventName, Dictionary<string, string> props) 
		{
			endTimedEventImpl(eventName, props);
		}


		public void logError(string errorId, string message, Exception  exception) 
		{ 
			logErrorImpl(errorId, message, exception);
		}


		// Implementation

		protected virtual void startSessionImpl() 
		{

		}
		
		protected virtual void logEventImpl(string eventName, Dictionary<string,string> props, bool timed) 
		{

		}
		
		protected virtual void endTimedEventImpl(string eventName, Dictionary<string,string> props) 
		{
			
		}
		
		protected virtual void logErrorImpl(string errorId, string message, Exception exception) 
		{ 
			
		}


		
	}
}
