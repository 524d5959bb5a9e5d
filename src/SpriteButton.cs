/*
 * Touchable sprite that keeps a screen-space rectangle, built from its renderer bounds, for hit
 * tests. It switches between normal and pressed sprites as ManagerButton reports touches.
 */
using UnityEngine;

public class SpriteButton : MonoBehaviour 
{
	public bool isTrigger;
	public Sprite spriteNormal;
	public Sprite spritePressed;
	public string actionName;
	public int actionParam;

	private SpriteRenderer render;
	/// <summary>
	/// Screen rectangle built from the bounds' lower-left corner and size. It does not follow the
	/// transform, so after a move it must be rebuilt with Move or UpdatePos.
	/// </summary>
	private Rect rect;

	void Awake()
	{
		render = GetComponent<SpriteRenderer>();
		if(!render)
		{
			Debug.LogError("SpriteButton: not found SpriteRender");
		}
	}

	void Start()
	{
		// Built in Start, after Awake has found the renderer.
		if(render)
		{
			initRect(render.bounds);
		}
	}
	
	void initRect(Bounds bounds)
	{
		Vector2 center = bounds.center;
		Vector2 extents = bounds.extents;
		Vector2 pos = Global.ConvertPosToScreen(center.x - extents.x, center.y - extents.y);
		Vector2 size = Global.ConvertPosToScreen(bounds.size);
		rect = new Rect(pos.x, pos.y, size.x, size.y);
	}
	
	public void Move(Vector3 delta)
	{
		transform.Translate(delta);
		initRect(render.bounds);
	}
	
	public void UpdatePos()
	{
		initRect(render.bounds);
	}
	
	public bool Collision(Vector2 pos)
	{
		return rect.Contains(pos);
	}
	
	public void setNormal()
	{
		if(render.sprite != spriteNormal)
		{
			render.sprite = spriteNormal;
		}
	}
	
	public void setPressed()
	{
		if(render.sprite != spritePressed)
		{
			render.sprite = spritePressed;
		}
	}
	
	public void setInvertSprite()
	{
		// Swaps the two sprites and shows the one that was not on screen. If the old normal was
		// showing, the old pressed sprite now shows, and it is the new normal.
		Sprite spriteTemp = spriteNormal;
		spriteNormal = spritePressed;
		spritePressed = spriteTemp;
		
		if(render.sprite == spriteNormal)
		{
			render.sprite = spritePressed;
		}
		else
		{
			render.sprite = spriteNormal;
		}
	}
	
	public void setVisible(bool visible)
	{
		// ManagerButton skips a disabled component, so a hidden button cannot be tapped.
		enabled = visible;
		render.enabled = visible;
	}
}
