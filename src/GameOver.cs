/*
 * Sets up the game-over screen. The result text is filled from GameLevel's static score and best
 * score. For premium players the buy button and its text are removed, and the menu button and its
 * text move right by a fifth of the screen height. The rate dialog is offered only on the first
 * game over of a session. Back loads the main menu.
 */
using UnityEngine;

public class GameOver : ManagerButton
{
	public TextMesh textResult;
	public GameObject buttonBuy;
	public GameObject textBuy;
	public SpriteButton buttonMenu;
	public Transform textMenu;
	
	public GameObject prefabBuy;
	
	void Start()
	{
		Invoker.setScreenName (Application.loadedLevelName);
		
		textResult.text = Language.getLangID("TextGameOver").Replace("%POINTS%", GameLevel.score.ToString()).Replace("%MAX_POINTS%", GameLevel.maxScore.ToString());
		// Layout runs only after the text is set, because InitTransform sizes text by its rendered
		// width.
		textResult.GetComponent<InitTransform> ().InitNow ();
		
		if (Config.getPremium()) {
			Destroy(buttonBuy);
			Destroy(textBuy);
			
			Vector3 pos = new Vector3(Global.getY(0.2f), 0, 0);
			
			buttonMenu.Move(pos);
			textMenu.Translate(pos);
		}
		
		Config.countGameOver ++;
		if (Config.countGameOver == 1 && Config.getEnableRateDialog ()) {
			Invoker.showRateDialog();
		}
	}
	
	void Update ()
	{
		CheckButtons ();
		
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			ClickSound ();
			ButtonMenu();
		}
	}
	
	void ButtonMenu()
	{
		Application.LoadLevel ("MenuMain");
	}
	
	void ButtonRestart()
	{
		Application.LoadLevel ("GameLevel");
	}
	
	void ButtonBuy()
	{
		LayerBuy.Show (prefabBuy, this);
	}
	
	void ButtonShare()
	{
		Invoker.shareFacebook (textResult.text);
	}
}
