/*
 * Purchase layer opened with Show, which instantiates the prefab and remembers the calling screen
 * script. While the layer exists, that script and any GameLevel are disabled so their input stops.
 * OnDestroy enables them again, refreshes the game's premium state and clears the statics, so only
 * one layer is tracked at a time.
 */
using UnityEngine;

public class LayerBuy : ManagerButton 
{
#region attributes

	private static Object shared;
	private static MonoBehaviour parent;
	public GameObject[] layers;

#endregion

#region functions	

	void Start () 
	{	
		Invoker.setScreenName("MenuBuy");
		
		if(parent)
		{
			parent.enabled = false;
		}
		if(GameLevel.shared)
		{
			GameLevel.shared.enabled = false;
		}
		
		Destroy(layers[1]);
	}
	
	void Update() 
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
		// Destroys the whole instantiated object, which runs OnDestroy below.
		Destroy(shared);
	}
	
	void ButtonBuy()
	{
		Invoker.showBuy();
	}
	
	void ButtonRestore()
	{
		Invoker.showBuyRestore();
	}
	
	void OnDestroy()
	{
		// Restores the screen name that Start replaced with "MenuBuy".
		Invoker.setScreenName(Application.loadedLevelName);
		if(parent)
		{
			parent.enabled = true;
		}
		if(GameLevel.shared)
		{
			GameLevel.shared.enabled = true;
			GameLevel.shared.initPremium();
		}
		shared = null;
		parent = null;
	}
	
	public static void Show(GameObject prefab, MonoBehaviour parentScript)
	{
		shared = Instantiate(prefab);
		parent = parentScript;
	}
	
	public static void LayerClose()
	{
		if(shared)
		{
			Destroy(shared);
		}
	}
#endregion
}
