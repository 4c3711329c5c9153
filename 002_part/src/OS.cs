/*
 * Sorts the runtime into one of two PLATFORM codes at Awake and stores it in the static platform
 * field, which other scripts branch on for input handling. It also caches the screen size on
 * request.
 */
using UnityEngine;

public class OS : MonoBehaviour
{
	public static uint platform;
	
	public static float screenW;
	public static float screenH;

	public virtual void Awake()
	{
		getPlatform();
	}
	
	public static uint getPlatform()
    {
	  	// Any runtime not listed below keeps this ANDROID default. Desktop, editor, web, NaCl,
	  	// Flash and dashboard runtimes map to IPHONE, while IPhonePlayer, Android and WP8Player
	  	// map to ANDROID.
	  	platform = PLATFORM.ANDROID;
	  	RuntimePlatform p = Application.platform;
	   	if (p == RuntimePlatform.WindowsPlayer)
		{
		    platform = PLATFORM.IPHONE;
		} 
		else if(p == RuntimePlatform.WindowsEditor)
		{
		    platform = PLATFORM.IPHONE;
		} 
		else if(p == RuntimePlatform.OSXPlayer)
		{
		    platform = PLATFORM.IPHONE;
		} 
		else if(p == RuntimePlatform.OSXEditor)
		{
		    platform = PLATFORM.IPHONE;
		} 
		else if(p == RuntimePlatform.OSXWebPlayer)
		{
		    platform = PLATFORM.IPHONE;
		} 
		else if(p == RuntimePlatform.NaCl)
		{
		    platform = PLATFORM.IPHONE;
		} 
		else if(p == RuntimePlatform.FlashPlayer)
		{
		    platform = PLATFORM.IPHONE;
		} 
		else if(p == RuntimePlatform.OSXDashboardPlayer)
		{
		    platform = PLATFORM.IPHONE;
		} 
		else if(p == RuntimePlatform.IPhonePlayer)
		{
		    platform = PLATFORM.ANDROID;
		} 
		else if(p==RuntimePlatform.Android)
		{
		    platform = PLATFORM.ANDROID;
		} 
		else if(p == RuntimePlatform.WP8Player)
		{
		    platform = PLATFORM.ANDROID;
		}
		return platform;
	}

	public static void getScreen()
	{
		// Both values stay zero until getScreen is first called.
		screenW = Screen.width;
		screenH = Screen.height;
	}
}

public class PLATFORM
{
	public const uint IPHONE = 0;
	public const uint ANDROID = 1;
}
