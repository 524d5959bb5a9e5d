/*
 * Pause overlay that stops music and offers resume, restart, menu and purchase. It also toggles
 * the music and sound settings.
 */
using UnityEngine;

public class LayerPause : ManagerButton 
{
	public SpriteButton buttonMusic;
	public SpriteButton buttonSound;
	public GameObject prefabBuy;
	
	// Use this for initialization
	void Start ()
	{
		Config.setMusicNow(false);
		
		// Each toggle sends its actionParam, where 1 means enable. A disabled setting starts with
		// swapped sprites and param 1, so the next tap turns it on.
		if(!Config.getEnableMusic())
		{
			buttonMusic.setInvertSprite();
			buttonMusic.actionParam = 1;
		}
		if(!Config.getEnableSound())
		{
			buttonSound.setInvertSprite();
			buttonSound.actionParam = 1;
		}
	}
	
	void Update()
	{
		CheckButtons();
	}
	
	void ButtonResume()
	{
		GameLevel.InitTime(true);
		Destroy(gameObject);
	}
	
	void ButtonMenu()
	{
		Application.LoadLevel("MenuMain");
	}
	
	void ButtonBuy()
	{
		LayerBuy.Show(prefabBuy, this);
	}
	
	void ButtonRestart()
	{
		Application.LoadLevel("GameLevel");
	}

	void ButtonMusic(int enable)
	{
		Config.setEnableMusic(enable == 1);
		// Flips the param for the next tap: enabling (1) stores 0, so tapping again disables.
		buttonMusic.actionParam = 1 - enable;
	}

	void ButtonSound(int enable)
	{
		Config.setEnableSound(enable == 1);
		buttonSound.actionParam = 1 - enable;
	}
		
	public void OnDestroy()
	{
		// Music resumes only if it is enabled, including a change made on this screen.
		if(Config.getEnableMusic())
		{
			Config.setMusicNow(true);
		}
	}	
}
