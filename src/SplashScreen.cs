/*
 * Passes the premium state to the Android side when it is set, then opens the splash screen there,
 * with ads only for non-premium players.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Invoker.setScreenName(Application.loadedLevelName);
		
		if(Config.getPremium())
		{
			Invoker.setPremiumPlatfom();
		}
		Invoker.openSplashScreen(!Config.getPremium());
	}
}
