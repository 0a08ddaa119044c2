/*
 * Bridges to Android through JNI: it calls void, no-argument methods on the app's MainActivity
 * Java class to show or hide banner ads, show an interstitial ad, open the rating and "more"
 * pages, and ask the user about quitting. InitAds must run first because each public method reads
 * cls_Activity and fid_Activity. Each method then reads the current activity again, looks the
 * class up again, and calls the method only when the activity is an instance of that class. Start
 * shows or hides the banner according to b_ShowAd_onBoot.
 */
using UnityEngine;

public class GameAdmob : MonoBehaviour
{
	/// <summary>
	/// JNI handles: the UnityPlayer class and its currentActivity field ID are set once in InitAds,
	/// while the activity and app-class handles are refreshed on every call.
	/// </summary>
	private System.IntPtr cls_Activity;
	private System.IntPtr fid_Activity;
	private System.IntPtr obj_Activity;
	private System.IntPtr cls_OurAppNameActivityClass;

	public bool b_ShowAd_onBoot = true;
	
	
	/*
     * Use this for initialization.
     */
    void Start()
	{
		InitAds();
		
		//Show an ad when your app boots.
		if(b_ShowAd_onBoot)
		{
			EnableBannerAds();
		}
		else
		{
			DisableBannerAds();
		}
	}
	
	void InitAds()
	{
		// AttachCurrentThread must come before the other JNI calls, which need a Java environment
		// on this thread.
		AndroidJNI.AttachCurrentThread();
		cls_Activity = AndroidJNI.FindClass("com/unity3d/player/UnityPlayer");
		fid_Activity = AndroidJNI.GetStaticFieldID(cls_Activity, "currentActivity", "Landroid/app/Activity;");
	}
	
	//Use this for calling the interstitial ad directly from other scripts.
	public void EnableInterstitialAds()
	{
		// The current activity is read on every call rather than cached, so these methods use
		// whichever activity the UnityPlayer reports at that moment.
		obj_Activity = AndroidJNI.GetStaticObjectField(cls_Activity, fid_Activity);
		cls_OurAppNameActivityClass = AndroidJNI.FindClass("com/bratenia/realludo/MainActivity");
		System.IntPtr method_EnableInterstitialAds  = AndroidJNI.GetMethodID(cls_OurAppNameActivityClass, "EnableInterstitialAds", "()V");
		// The instance check skips the call when the running activity is not MainActivity, which
		// keeps GetMethodID's result from being invoked on an object of another type.
		if(AndroidJNI.IsInstanceOf(obj_Activity, cls_OurAppNameActivityClass))
		{
			jvalue[] args = new jvalue[1];
			AndroidJNI.CallVoidMethod(obj_Activity, method_EnableInterstitialAds, args);
		}
	}
	
	public void EnableBannerAds()
	{
		obj_Activity = AndroidJNI.GetStaticObjectField(cls_Activity, fid_Activity);
		cls_OurAppNameActivityClass = AndroidJNI.FindClass("com/bratenia/realludo/MainActivity");
		System.IntPtr method_EnableBannerAds  = AndroidJNI.GetMethodID(cls_OurAppNameActivityClass, "EnableBannerAds", "()V");
		if(AndroidJNI.IsInstanceOf(obj_Activity, cls_OurAppNameActivityClass))
		{
			jvalue[] args = new jvalue[1];
			AndroidJNI.CallVoidMethod(obj_Activity, method_EnableBannerAds, args);
		}
	}
	
	public void DisableBannerAds()
	{
		obj_Activity = AndroidJNI.GetStaticObjectField(cls_Activity, fid_Activity);
		cls_OurAppNameActivityClass = AndroidJNI.FindClass("com/bratenia/realludo/MainActivity");
		System.IntPtr method_DisableBannerAds  = AndroidJNI.GetMethodID(cls_OurAppNameActivityClass, "DisableBannerAds", "()V");
		if(AndroidJNI.IsInstanceOf(obj_Activity, cls_OurAppNameActivityClass))
		{
			jvalue[] args = new jvalue[1];
			AndroidJNI.CallVoidMethod(obj_Activity, method_DisableBannerAds, args);
		}
	}
	
	public void RateApp()
	{
		obj_Activity = AndroidJNI.GetStaticObjectField(cls_Activity, fid_Activity);
		cls_OurAppNameActivityClass = AndroidJNI.FindClass("com/bratenia/realludo/MainActivity");
		System.IntPtr method_RateApp  = AndroidJNI.GetMethodID(cls_OurAppNameActivityClass, "RateApp", "()V");
		if(AndroidJNI.IsInstanceOf(obj_Activity, cls_OurAppNameActivityClass))
		{
			jvalue[] args = new jvalue[1];
			AndroidJNI.CallVoidMethod(obj_Activity, method_RateApp, args);
		}
	}
	
	public void More()
	{
		obj_Activity = AndroidJNI.GetStaticObjectField(cls_Activity, fid_Activity);
		cls_OurAppNameActivityClass = AndroidJNI.FindClass("com/bratenia/realludo/MainActivity");
		System.IntPtr method_More  = AndroidJNI.GetMethodID(cls_OurAppNameActivityClass, "More", "()V");
		if(AndroidJNI.IsInstanceOf(obj_Activity, cls_OurAppNameActivityClass))
		{
			jvalue[] args = new jvalue[1];
			AndroidJNI.CallVoidMethod(obj_Activity, method_More, args);
		}
	}
	
	public void Quit()
	{
		obj_Activity = AndroidJNI.GetStaticObjectField(cls_Activity, fid_Activity);
		cls_OurAppNameActivityClass = AndroidJNI.FindClass("com/bratenia/realludo/MainActivity");
		// The Java method is named QuitAppQuery; the app closes only if Java later sends
		// "quitgame" back to Message.
		System.IntPtr method_Quit  = AndroidJNI.GetMethodID(cls_OurAppNameActivityClass, "QuitAppQuery", "()V");
		if(AndroidJNI.IsInstanceOf(obj_Activity, cls_OurAppNameActivityClass))
		{
			jvalue[] args = new jvalue[1];
			AndroidJNI.CallVoidMethod(obj_Activity, method_Quit, args);
		}
	}
	
	/*
     * Receives the messages that have been sent from Java.
     */
	private void Message(string str)
	{
		// Any string other than "quitgame" is ignored.
		switch(str)
		{
		case "quitgame":
			Application.Quit();
			break;
		}
	}
}
