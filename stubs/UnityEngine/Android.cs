// Stand-in for the Android side (not Android): the player activity that the scripts reach through
// AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic("currentActivity"). It answers on this machine.
using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public virtual void Call (string methodName, params object[] args) { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) { }
		public T GetStatic<T> (string fieldName) { return (T)(object)AndroidActivity.current; }
	}

	// initActivity keeps the receiver's name and sends it this machine's region, name and OS; billing always
	// answers unpaid; NativeAlert shows (prints) its text.
	public class AndroidActivity : AndroidJavaObject
	{
		public static AndroidActivity current = new AndroidActivity ();
		public string receiver, alert;

		public override void Call (string methodName, params object[] args)
		{
			string arg = (string)args [0];
			if (methodName == "initActivity") {
				receiver = arg;
				Send ("SetCountryCode", RegionInfo.CurrentRegion.TwoLetterISORegionName);
				Send ("SetDeviceID", Environment.MachineName);
				Send ("SetDeviceModel", RuntimeInformation.OSDescription);
			} else if (methodName == "billing") {
				Send ("AndroidLog", "billing " + arg + ": not paid");
			} else if (methodName == "NativeAlert") {
				alert = arg;
				Console.WriteLine ("ALERT: " + arg);
			}
		}

		void Send (string methodName, string value)
		{
			GameObject r = receiver == null ? null : GameObject.Find (receiver);
			if (r != null)
				r.SendMessage (methodName, value);
		}
	}
}
