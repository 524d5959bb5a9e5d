/*
 * Lays out one object during Awake, or later through InitNow. It picks a language font, places the
 * object by screen fractions, scales it, and then removes itself so the layout runs only once.
 * When the object is placed relative to PosObject, that object is laid out first if its own layout
 * has not run yet. Text gets a font size from the target height and shrinks to fit the target
 * width, while sprites are scaled so their bounds match the target size.
 */
using UnityEngine;

public class InitTransform : MonoBehaviour
{
	public Transform PosObject;
	public Vector3 Pos;
	public Vector3 InvertPos;

	public Vector2 ScaleWidth;
	public Vector2 ScaleHeight;
	public bool ScaleWidthOrHeight;

	public string langID;
	
	public bool awakeInit = true;

	public void Awake () 
	{
		if (awakeInit)
		{
			InitNow();
		}
	}
	
	public void InitNow()
	{
		InitFont();
		InitPosition();
		InitLocalScale();
		// Destroy takes effect only at the end of the frame, so clearing this flag stops another
		// object's InitPosition from running the layout again.
		awakeInit = false;
		Destroy(this);
	}
	
	public void InitFont () 
	{
		switch (Language.ID) 
		{
		// Language IDs are matched as numbers, and any other ID keeps the prefab's font.
		case 4:
		case 5:
			ChangeFont(Language.fontChinese);
			break;
		case 15:
			ChangeFont(Language.fontJapanese);
			break;
		case 16:
			ChangeFont(Language.fontKorean);
			break;
		case 26:
			ChangeFont(Language.fontThai);
			break;
		}
	}
	
	public void ChangeFont(Font font)
	{
		if (font)
		{
			TextMesh text = GetComponent<TextMesh>();
			if (text)
			{
				MeshRenderer render = GetComponent<MeshRenderer>();
				if (render)
				{
					text.font = font;
					render.material = font.material;
				}
			}
		}
	}
	
	public void InitPosition () 
	{
		Vector3 pos = Global.getPosition (Pos);
		// InvertPos swaps the axes: its x is a fraction of the height, its y is a fraction of the
		// width, and its z is subtracted.
		pos.x += Global.getY (InvertPos.x);
		pos.y += Global.getX (InvertPos.y);
		pos.z -= InvertPos.z;
		
		if (PosObject)
		{
			InitTransform init = PosObject.GetComponent<InitTransform>();
			if (init)
			{
				if (init.awakeInit)
				{
					init.InitNow();
				}
			}
			transform.position = PosObject.transform.position;
			transform.Translate(pos);
		}
		else
		{
			transform.localPosition = pos;
		}
	}
	
	public void InitLocalScale ()
	{
		Vector3 tScale = Global.getScale(ScaleWidth, ScaleHeight);
		
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		if (sprite)
		{
			Vector3 size = sprite.sprite.bounds.size;
			// Dividing by the sprite's size gives the scale that makes the sprite span the target
			// units.
			tScale.x /= size.x;
			tScale.y /= size.y;
		}
		
		if (ScaleWidthOrHeight)
		{
			if (tScale.x > tScale.y)
			{
				tScale.y = tScale.x;
			}
			else
			{
				tScale.x = tScale.y;
			}
		}
		
		// If both axes are zero, no size was set and the object keeps its scale.
		if (tScale.x != 0 || tScale.y != 0)
		{
			TextMesh text = GetComponent<TextMesh>();
			if (text)
			{
				if (tScale.x > 0) {
					transform.localScale = Vector3.one;
				}
				
				text.characterSize = 0.17f;
				// For example, a target height of 0.5 units gives a font size of 40.
				text.fontSize = (int)(tScale.y * 80);
					
				if (langID != null && langID != string.Empty)
				{
					text.text = Language.getLangID(langID);
				}
					
				if (tScale.x > 0)
				{
					float sizeX = text.GetComponent<Renderer>().bounds.size.x;
					if (tScale.x < sizeX)
					{
						// Text wider than the target shrinks evenly to fit; for example, text 4
						// units wide in a 2-unit slot gets a scale of 0.5.
						transform.localScale = new Vector3(tScale.x / sizeX, tScale.x / sizeX, 1);
					}
				}
			}
			else 
			{
				// If only one axis was set, the zero axis copies it, so the object is scaled
				// evenly.
				if (tScale.x == 0)
				{
					tScale.x = tScale.y;
				}
				if (tScale.y == 0)
				{
					tScale.y = tScale.x;
				}
				transform.localScale = tScale;
			}
		}
	}
}
