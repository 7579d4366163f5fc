// Stand-in for the Unity engine (UnityEngine): the Android Java bridge, as on a device with no Java side but a
// stand-in of the game's activity (UnityPlayer.currentActivity): its sign-in answers through the game's own callback,
// a payment answers unpaid, every other call does nothing but is printed. Not an Android device.
using System;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject : IDisposable
	{
		protected AndroidJavaObject() { }
		public AndroidJavaObject(string className, params object[] args) { }

		public virtual void Call(string methodName, params object[] args) { }
		public ReturnType Call<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }
		public FieldType GetStatic<FieldType>(string fieldName) { return GetStaticField(fieldName) is FieldType ? (FieldType)GetStaticField(fieldName) : default(FieldType); }
		protected virtual object GetStaticField(string fieldName) { return null; }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly string m_strClassName;

		public AndroidJavaClass(string className) { m_strClassName = className; }

		// com.unity3d.player.UnityPlayer.currentActivity: the activity stand-in
		protected override object GetStaticField(string fieldName)
		{
			return m_strClassName == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" ? AndroidActivity.Instance : null;
		}
	}

	/// <summary>
	/// The game's activity on the device that isn't there. Its answers come back as the native side
	/// sends them, a Unity message (UnitySendMessage) to the receiver object (the first scene's
	/// "GameAll", which holds SdkConector).
	/// </summary>
	public class AndroidActivity : AndroidJavaObject
	{
		public static readonly AndroidActivity Instance = new AndroidActivity();
		/// <summary>Set by a test's own call only: the payment answers paid.</summary>
		public static bool Paid;
		public static string Receiver = "GameAll";
		/// <summary>The sign-in service's account and token.</summary>
		public static string Account = "fbplayer", Token = "fbtoken";

		public override void Call(string methodName, params object[] args)
		{
			if (methodName == "runOnUiThread")
			{
				((AndroidJavaRunnable)args[0])();
				return;
			}
			Debug.Log("device: " + methodName + "(" + string.Join(", ", args) + ")");
			switch (methodName)
			{
				// account:token:(unused):sdk type, as SdkConector.LoginResultSuccess reads it
				case "FacebookLogin":
				case "BindFacebookLogin":
				case "QuickLogin":
					Send("LoginResultSuccess", Account + ":" + Token + "::1");
					break;
				// product id+uid+server id+game uid+order id+price+amount+product name+channel id
				case "payment":
					string[] pay = ((string)args[0]).Split('+');
					if (Paid)
						Send("PaySuccess", "device:" + pay[0] + ":android:" + pay[4] + ":" + pay[5]);
					else
						Send("PayResultUserCancel", (string)args[0]);
					break;
			}
		}

		static void Send(string method, string message)
		{
			GameObject receiver = GameObject.Find(Receiver);
			if (receiver != null)
				receiver.SendMessage(method, message, SendMessageOptions.DontRequireReceiver);
		}
	}
}
