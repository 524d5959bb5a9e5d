/*
 * Main menu whose buttons load the game, help and settings scenes, call Invoker for leaderboard
 * and showMore, or open the purchase layer; Escape quits.
 */
using UnityEngine;

public class MenuMain : ManagerButton 
{
	public GameObject buttonBuy;
	public SpriteButton buttonLogo;
	public Sprite spriteLogoPremium;
	public GameObject prefabBuy;
	
	void Start()
	{
		Invoker.setScreenName(Application.loadedLevelName);
		
		// Premium players lose the buy button and get the premium logo in both button states;
		// setNormal shows it at once.
		if(Config.getPremium())
		{
			Destroy(buttonBuy);
			buttonLogo.spriteNormal = spriteLogoPremium;
			buttonLogo.spritePressed = spriteLogoPremium;
			buttonLogo.setNormal();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		CheckButtons();
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			ClickSound();
			Application.Quit();
		}
	}
	
	void ButtonPlay()
	{
		Application.LoadLevel("GameLevel");
	}
	
	void ButtonHelp()
	{
		Application.LoadLevel("MenuHelp");
	}
	
	void ButtonLeaderboard()
	{
		Invoker.showLeaderboard();
	}
	
	void ButtonSettings()
	{
		Application.LoadLevel("MenuSettings");
	}
	
	void ButtonMore()
	{
		Invoker.showMore();
	}
	
	void ButtonBuy()
	{
		LayerBuy.Show(prefabBuy, this);
	}
}
