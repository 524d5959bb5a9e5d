/*
 * Shows the level-reached panel, putting the level and ball count into the localized templates,
 * and pauses music while the panel exists.
 */
using UnityEngine;

public class LayerLevel : ManagerButton 
{
	public TextMesh textHeader;
	public TextMesh textResult;
	public static GameObject layerLevel;
	
	private static bool showAds = true;

	// Use this for initialization
	void Start ()
	{
		Config.setMusicNow(false);
		
		textHeader.text = Language.getLangID("HeaderLevel").Replace("%LEVEL%", GameLevel.level.ToString());
		textHeader.GetComponent<InitTransform>().InitNow();
		textResult.text = Language.getLangID("TextLevelReached").Replace("%LEVEL%", GameLevel.level.ToString()).Replace("%COUNT_BALLS%", GameLevel.countBall.ToString());
		textResult.GetComponent<InitTransform>().InitNow();
		
		// Once per run (the flag is static), at level 4 for non-premium players, the panel hides
		// itself and asks for an ad. Invoker.onClosedAds shows it again through layerLevel.
		if(showAds && GameLevel.level == 4 && !Config.getPremium())
		{
			showAds = false;
			layerLevel = gameObject;
			layerLevel.SetActive(false);
			Invoker.showAds();
		}
	}
	
	void Update()
	{
		CheckButtons();
	}
	
	void ButtonOK()
	{
		GameLevel.InitTime(true);
		Destroy(gameObject);
	}
	
	public void OnDestroy()
	{
		// Clears the reference shared with Invoker.onClosedAds.
		layerLevel = null;
		if(Config.getEnableMusic())
		{
			Config.setMusicNow(true);
		}
	}

}
