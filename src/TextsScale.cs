/*
 * Gives every listed text the smallest x scale found among them, copying that text's whole scale,
 * so all texts share one size; null entries are skipped.
 */
using UnityEngine;

public class TextsScale : MonoBehaviour 
{
	public Transform[] texts;
	
	// Use this for initialization
	void Start () 
	{
		Vector3 textSize = Vector3.zero;
		foreach(Transform text in texts)
		{
			if(text)
			{
				// An x of 0 marks that no size has been chosen yet.
				if(textSize.x == 0 || textSize.x > text.localScale.x)
				{
					textSize = text.localScale;
				}
			}
		}
		
		foreach(Transform text in texts)
		{
			if(text)
			{
				text.localScale = textSize;	
			}
		}
	}
}
