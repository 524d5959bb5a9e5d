/*
 * Help screen whose only action, also bound to Escape (the Android back key), returns to the main
 * menu.
 */
using UnityEngine;

public class MenuHelp : ManagerButton 
{
	void Start()
	{
		Invoker.setScreenName(Application.loadedLevelName);
	}
	
	// Update is called once per frame
	void Update () 
	{
		CheckButtons();
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			ClickSound();
			ButtonBack();
		}
	}
	
	void ButtonBack()
	{
		Application.LoadLevel("MenuMain");
	}
}
