/*
 * Settings screen with music and sound toggles, language choice and sign-in. OK or Escape returns
 * to the main menu.
 */
using UnityEngine;

public class MenuSettings : ManagerButton 
{
	public SpriteButton buttonMusic;
	public SpriteButton buttonSound;
	
	public GameObject textSignIn;
	public GameObject textSignOut;
	
	void Start()
	{
		Invoker.setScreenName(Application.loadedLevelName);
		
		// A disabled setting starts with swapped sprites and param 1, so the next tap sends 1,
		// meaning enable.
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
		
		// Keeps only the label that matches the login state, so a logged-out player keeps
		// textSignIn. Invoker.setLoginStatus reloads this scene when the state changes.
		Destroy(!Config.isLoginStatus ? textSignOut : textSignIn);
	}
	
	// Update is called once per frame
	void Update () 
	{
		CheckButtons();
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			ClickSound();
			ButtonOK();
		}
	}
	
	void ButtonOK()
	{
		Application.LoadLevel("MenuMain");
	}
	
	void ButtonSignIn(int param)
	{
		Invoker.changeLoginStatus();
	}
	
	void ButtonLanguage()
	{
		Invoker.showLanguage();
	}
	
	void ButtonMusic(int enable)
	{
		Config.setEnableMusic(enable == 1);
		buttonMusic.actionParam = 1 - enable;
	}
	
	void ButtonSound(int enable)
	{
		Config.setEnableSound(enable == 1);
		buttonSound.actionParam = 1 - enable;
	}
}
