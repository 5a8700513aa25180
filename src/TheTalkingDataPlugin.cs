/*
 * Sends session and diagnostic events to the TalkingDataPlugin analytics API. StartSession turns
 * on exception reporting before opening a session with the current channel, and the lifecycle
 * aliases map resume and pause to session start and stop. The three Log methods pack a label, the
 * player ID and a message into one '|'-separated string, which OnAddEvent splits back into a label
 * and a parameter dictionary.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace QuavaVan
{
	public class TheTalkingDataPlugin{
		public const string FieldSeparator = "|";
		
		public static void StartSession(){
			TalkingDataPlugin.SetExceptionReportEnabled (true);
			TalkingDataPlugin.SessionStarted ("YOUR_TALKINGDATA_APP_ID", GlobalVars.CURRENT_CHANNEL);
		}

		public static void StopSession(){
			TalkingDataPlugin.SessionStoped ();
		}

		public static void LogWarning (string warningMsg)
		{
			// Environment.StackTrace captures the call stack at this point, so the trace includes
			// this method and its callers.
			OnAddEvent ("Warning", warningMsg + FieldSeparator + "UserID:" + PlayerGeneralLogicV2.GetMyID () + 
			FieldSeparator + "StackTrace:" + System.Environment.StackTrace);
		}

		public static void LogException (string exceptionMsg, string exceptionStackTrace)
		{
			OnAddEvent ("Exception", exceptionMsg + FieldSeparator + "UserID:" + PlayerGeneralLogicV2.GetMyID () + 
			FieldSeparator + "StackTrace:" + exceptionStackTrace);
		}

		public static void LogEvent( string eventID, string eventMsg)
		{
			// Example: if GetMyID returns 7, LogEvent("Buy", "gem") builds
			// "Buy|UserID:7|Info:gem", tracked as label "Buy" with {"UserID": "7", "Info": "gem"}.
			OnAddEvent ("Event", eventID + FieldSeparator + "UserID:" + PlayerGeneralLogicV2.GetMyID () + 
			            FieldSeparator + "Info:" + eventMsg);
		}

		/// <summary>
		/// Field 0 is the label. Each "key:value" field maps key to the text after its first colon.
		/// Example: "A|UserID:42" gives {"UserID": "42"}. A field without a colon
		/// becomes "param"+i. A repeated key throws from Dictionary.Add.
		/// </summary>
		private static void OnAddEvent( string eventType, string eventMsg)
		{
			Dictionary<string, object> param = new Dictionary<string, object> () ;
			
			// Only the first character of FieldSeparator is used, and a '|' inside a message or
			// stack trace also starts a new field.
			string[] arr = eventMsg.Split(FieldSeparator[0]);
			for (int i = 1; i < arr.Length; i++) {
				string[] temp = arr[i].Split(':');
				if (temp.Length >= 2) {
					// Substring rather than temp[1] keeps any later colons in the value, so
					// "Info:a:b" gives "a:b".
					param.Add (temp [0], arr [i].Substring (temp [0].Length + 1));
				} else {
					param.Add ("param" + i, arr [i]);
				} 
				
			}
			TalkingDataPlugin.TrackEventWithParameters (eventType, arr [0], param);
		}

		// The members under the names their callers use.
		public static void Init() { StartSession(); }
		public static void OnResume() { StartSession(); }
		public static void OnPause() { StopSession(); }
		public static void OnExceptionReported(string exceptionMsg, string exceptionStackTrace) { LogException(exceptionMsg, exceptionStackTrace); }
		public static void OnExceptionFront(string warningMsg) { LogWarning(warningMsg); }


	}
}
