// Stand-in for the app's Android side: UnityEngine's AndroidJNI reaching com/bratenia/realludo/MainActivity,
// the UnityPlayer's currentActivity. Ads and the store are not rebuilt: the activity prints and records each call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct jvalue { }

	public static class AndroidJNI
	{
		static List<string> handles = new List<string>();

		static IntPtr Handle(string s)
		{
			if (!handles.Contains(s)) handles.Add(s);
			return (IntPtr)(handles.IndexOf(s) + 1);
		}

		public static int AttachCurrentThread() { return 0; }
		public static IntPtr FindClass(string name) { return Handle(name); }
		public static IntPtr GetStaticFieldID(IntPtr cls, string name, string sig) { return Handle(handles[(int)cls - 1] + "." + name); }
		public static IntPtr GetMethodID(IntPtr cls, string name, string sig) { return Handle(name); }

		public static IntPtr GetStaticObjectField(IntPtr cls, IntPtr field)
		{
			return field == Handle("com/unity3d/player/UnityPlayer.currentActivity") ? Handle("activity") : IntPtr.Zero;
		}

		public static bool IsInstanceOf(IntPtr obj, IntPtr cls)
		{
			return obj == Handle("activity") && cls == Handle("com/bratenia/realludo/MainActivity");
		}

		public static void CallVoidMethod(IntPtr obj, IntPtr method, jvalue[] args)
		{
			MainActivity.Call(handles[(int)method - 1]);
		}
	}
}

public static class MainActivity
{
	public static List<string> calls = new List<string>();

	public static void Call(string method)
	{
		Console.WriteLine("activity: " + method);
		calls.Add(method);
		// The quit question, answered yes.
		if (method == "QuitAppQuery") UnityEngine.GameObject.Find("Main Camera").SendMessage("Message", "quitgame");
	}
}
