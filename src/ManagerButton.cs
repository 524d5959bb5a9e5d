/*
 * Base class for screens built from SpriteButtons. Subclasses call CheckButtons every frame, which
 * highlights the button under the first touch. When the touch ends over a button, it plays the
 * click and sends the button's actionName with its actionParam to this object's components,
 * reaching handlers such as ButtonOK.
 */
using UnityEngine;

public class ManagerButton : MonoBehaviour 
{
	public AudioClip soundEffect;
	public SpriteButton[] buttons;
			
	public void ClickSound()
	{
		if(soundEffect && Config.getEnableSound())
		{
			Global.PlaySound(soundEffect);
		}
	}
	
	public void setButtonNormal()
	{
		foreach(SpriteButton button in buttons)
		{
			if(button && button.enabled)
			{
				button.setNormal();
			}
		}
	}
	
	void setButtonPressed(Vector2 pos)
	{
		foreach(SpriteButton button in buttons)
		{
			if(button && button.enabled)
			{
				if(button.Collision(pos))
				{
					button.setPressed();
				}
				else
				{
					button.setNormal();
				}
			}
		}
	}
	
	void setButtonActive(Vector2 pos)
	{
		foreach(SpriteButton button in buttons)
		{
			if(button && button.enabled)
			{
				if(button.Collision(pos))
				{
					ClickSound();
					if(button.isTrigger)
					{
						button.setInvertSprite();
					}
					// DontRequireReceiver avoids an error when no component has a method with that
					// name.
					SendMessage(button.actionName, button.actionParam, SendMessageOptions.DontRequireReceiver);
				}
				// Every enabled button goes back to normal after release, whether it was hit or
				// not.
				button.setNormal();
			}
		}
	}
	
	public void CheckButtons()
	{
		// Only the first touch is read: began, moved and stationary highlight, ended fires,
		// canceled resets.
		if(Input.touchCount > 0)
		{
			Touch curTouch = Input.touches[0];
			if(curTouch.phase == TouchPhase.Ended)
			{
				setButtonActive(curTouch.position);
			}
			else if(curTouch.phase != TouchPhase.Canceled)
			{
				setButtonPressed(curTouch.position);
			}
			else
			{
				setButtonNormal();
			}
		}
	}

}
