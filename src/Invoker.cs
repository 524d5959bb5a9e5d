/*
 * Connects the game to the Android activity in both directions. The static methods get the current
 * activity from com.unity3d.player.UnityPlayer and call or set a member on it by name, passing
 * values taken from Config and Language. The using blocks release the Java references after each
 * call. The instance methods update Config, Language or LayerLevel, and reload the current scene
 * when what that screen shows depends on the change.
 */
using UnityEngine;

public class Invoker : MonoBehaviour 
{
	public void InitGame()
	{
		// Acts only in the first scene of the build (index 0); from any other scene the call does
		// nothing.
		if(Application.loadedLevel == 0)
		{
			Application.LoadLevel("MenuMain");
		}
	}
	
	public void onClosedAds()
	{
		// Shows again the level panel that LayerLevel.Start hid before asking for an ad, then
		// clears the reference so a second call finds nothing to show.
		if(Application.loadedLevel > 0 && LayerLevel.layerLevel)
		{
			LayerLevel.layerLevel.SetActive(true);
			LayerLevel.layerLevel = null;
		}
	}
	
	public void setPremiumStatus()
	{
		if(!Config.getPremium())
		{
			Config.setPremium(true);

			// Menus are reloaded so they rebuild for premium (MenuMain drops its buy button). A
			// running game scene is kept instead, and LayerBuy's OnDestroy updates it through
			// initPremium.
			if(!Application.loadedLevelName.Contains("GameLevel"))
			{
				Application.LoadLevel(Application.loadedLevel);
			}
		}
		// Runs even when premium was already set, so the buy layer closes in both cases.
		LayerBuy.LayerClose();
	}
	
	public void setLoginStatus(string status)
	{
		// Any status that contains the substring "login" counts as logged in; everything else,
		// including an empty string, counts as logged out.
		bool value = status.Contains("login");
		if(value != Config.isLoginStatus)
		{
			Config.isLoginStatus = value;
			// Only the settings screen shows the sign-in state, so only it is reloaded, and only
			// when the state really changed.
			if(Application.loadedLevelName.Contains("MenuSettings"))
			{
				Application.LoadLevel(Application.loadedLevel);
			}
		}
	}
	
	public void setDisableRateDialog()
	{
		Config.setEnableRateDialog(false);
	}
	
	public void setLanguage(string id)
	{
		// id must be a decimal string, or int.Parse throws. Language.setLanguage turns
		// out-of-range numbers into 0.
		Language.setLanguage(int.Parse(id));
		if(Application.loadedLevelName.Contains("MenuSettings"))
		{
			Application.LoadLevel(Application.loadedLevel);
		}
	}
	
	public static void setPremiumPlatfom()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) 
		{
			jo.Set("isPremium", Config.getPremium());
		}
	}
	
	public static void showLanguage()
	{
		// Position in the colon-separated list matches the 1-based language ID: "System" is at 0
		// and Langs[i] at i+1. Each name is read by loading and deserializing that language's
		// resource.
		string langs = "System";
		foreach(string item in Language.Langs)
		{
			langs += ":"  + Language.getLanguage(item).Name;
		}

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) 
		{
			jo.Call("showLanguage", langs);
		}
	}
	
	public static void openSplashScreen(bool showAds)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) 
		{
			jo.Call("openSplashScreen", showAds);
		}
	}
	
	public static void showAds()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) 
		{
			jo.Call("showAds");
		}
	}
	
	public static void showRateDialog()
	{
		string text = Language.getLangID("TextRate");
		string yes = Language.getLangID("ButtonYes");
		string no = Language.getLangID("ButtonNo");
		
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) 
		{
			jo.Call("showRateDialog", text, yes, no);
		}
	}
	
	public static void showLeaderboard()
	{
		int score = Config.getInt(ParamInt.MaxScore);
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) 
		{
			jo.Call("showLeaderboard", score);
		}
	}
	
	public static void submitLeaderbordScore()
	{
		int score = Config.getInt(ParamInt.MaxScore);
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) 
		{
			jo.Call("submitScore", score);
		}
	}
	
	public static void showMore()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) 
		{
			jo.Call("showMore");
		}
	}
	
	public static void setScreenName(string screenName)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) 
		{
			jo.Call("setScreenName", screenName);
		}
	}
	
	public static void showBuy()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) 
		{
			jo.Call("showBuy");
		}
	}
	
	public static void showBuyRestore()
	{
		
	}

	public static void shareFacebook(string message)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) 
		{
			jo.Call("shareFacebook", message);
		}
	}
	
	public static void changeLoginStatus()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) 
		{
			jo.Call("changeLoginStatus");
		}
	}

}
