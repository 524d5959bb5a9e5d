/*
 * Shows sprites in order at timeFrame seconds each while play is set. After the last frame it
 * loops or destroys the object.
 */
using UnityEngine;

public class SpriteAnimation : MonoBehaviour 
{
	public float timeFrame = 0.1f;
	public bool play;
	public bool loop;
	public Sprite[] sprites;
    
	private SpriteRenderer render;
	private float timer;
	private int curFrame;
	
	// Use this for initialization
	void Start () 
	{
		curFrame = 0;
		timer = timeFrame;
		render = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The first frame appears after one timeFrame. With 3 sprites and 0.1 s, frames show at
		// 0.1, 0.2 and 0.3 s, and a non-looping object is destroyed at 0.4 s.
		if(play)
		{
			timer -= Time.deltaTime;
			if(timer <= 0)
			{
				timer = timeFrame;
				if(curFrame >= sprites.Length)
				{
					curFrame = 0;
					if(!loop)
					{
						play = false;
						Destroy(gameObject);
						return ;
					}
				}

				render.sprite = sprites[curFrame++];
			}
		}
	}
}
