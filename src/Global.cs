/*
 * Maps fractions of the screen to world units, with the view 10 units tall and 10 times the aspect
 * ratio wide; at 1920x1080 that is about 17.78 wide. The get methods turn fractions into positions
 * or scales, and the Convert methods go between these units and screen pixels. Awake creates, at
 * most once per run, a persistent object that holds the Invoker, the audio listener and the shared
 * sound source.
 */
using UnityEngine;

public class Global : MonoBehaviour
{
	public class Size
	{
		public float width;
		public float height;
		
		public Size(float width, float height)
		{
			this.width = width;
			this.height = height;
		}
	}
	
	private static AudioSource SoundPlayer;
	
	public void Awake () 
	{
		Application.targetFrameRate = 45;
		
		// SoundPlayer is static, so later scenes reuse the first object, and DontDestroyOnLoad
		// keeps it alive across scene loads.
		if (!SoundPlayer)
		{
			GameObject obj = new GameObject ("Invoker");
			obj.AddComponent<Invoker>();
			obj.AddComponent<AudioListener>();
			SoundPlayer = obj.AddComponent<AudioSource>();
			SoundPlayer.playOnAwake = false;
			DontDestroyOnLoad (obj);
		}
		
		Vector3 pos = transform.position;
		pos.x = pos.y = 0.5f;
		// This moves the object to the screen centre, (0.5, 0.5) scaled by the window size, and
		// keeps its z.
		transform.position = getPosition (pos);
	}
	
	public static void PlaySound(AudioClip clip)
	{
		// This needs a Global to have run Awake first, because that is where SoundPlayer is
		// created.
		SoundPlayer.PlayOneShot (clip);
	}
	
	public static Global.Size getWinSize()
	{
		return new Global.Size(10.0f * Screen.width / Screen.height, 10.0f);
	}
	
	public static float getX(float Percentage)
	{
		return getWinSize().width * Percentage;
	}
	
	public static float getY(float Percentage)
	{
		return getWinSize().height * Percentage;
	}
	
	public static Vector2 getXY(float PercentageX, float PercentageY)
	{
		return new Vector2(getWinSize().width * PercentageX, getWinSize().height * PercentageY);
	}

	public static Vector3 getPosition(float PercentageX, float PercentageY)
	{
		return new Vector3(getWinSize().width * PercentageX, getWinSize().height * PercentageY, 0.0f);
	}
	
	public static Vector3 getPosition(Vector3 Pos)
	{
		return new Vector3(getWinSize().width * Pos.x, getWinSize().height * Pos.y, Pos.z);
	}
	
	public static Vector3 getScale(float Percentage)
	{
		// Height is used for both axes, so the result is square; for example, 0.1 gives 1 by 1
		// units.
		return new Vector3(getWinSize().height * Percentage, getWinSize().height * Percentage, 1.0f);
	}
	
	public static Vector3 getScale(float PercentageX, float PercentageY)
	{
		return new Vector3(getWinSize().width * PercentageX, getWinSize().height * PercentageY, 1.0f);
	}
	
	public static Vector3 getScale(Vector2 PercentageWidth, Vector2 PercentageHeight)
	{
		// Each axis adds a width part and a height part. For example, W=(0.5,0) and H=(0,0.1) at
		// 16:9 give about (8.89, 1).
		return new Vector3(getWinSize().width * PercentageWidth.x + getWinSize().height * PercentageHeight.x, getWinSize().width * PercentageWidth.y + getWinSize().height * PercentageHeight.y, 1.0f);
	}
	
	public static float ConvertPosToScreenX(float posX)
	{
		return posX / getWinSize ().width * Screen.width;
	}
	
	public static float ConvertPosToScreenY(float posY)
	{
		// For example, 5 units on a 1080-pixel-tall screen is 540 pixels.
		return posY / getWinSize ().height * Screen.height;
	}
	
	public static Vector2 ConvertPosToScreen(float posX, float posY)
	{
		return new Vector2(posX / getWinSize ().width * Screen.width, posY / getWinSize ().height * Screen.height);
	}
	
	public static Vector2 ConvertPosToScreen(Vector2 pos)
	{
		return new Vector2(pos.x / getWinSize ().width * Screen.width, pos.y / getWinSize ().height * Screen.height);
	}
	
	public static float ConvertScreenToPosX(float posX)
	{
		return posX / Screen.width * getWinSize ().width;
	}
	
	public static float ConvertScreenToPosY(float posY)
	{
		return posY / Screen.height * getWinSize ().height;
	}
	
	public static Vector2 ConvertScreenToPos(float posX, float posY)
	{
		return new Vector2(posX / Screen.width * getWinSize ().width, posY / Screen.height * getWinSize ().height);
	}
	
	public static Vector2 ConvertScreenToPos(Vector2 pos)
	{
		return new Vector2(pos.x / Screen.width * getWinSize ().width, pos.y / Screen.height * getWinSize ().height);
	}
}
