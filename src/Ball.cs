/*
 * Handles a ball landing. On touching a ball or a wall it plays a sound and destroys its
 * Rigidbody2D so it stays put. Touching balls of the same type are then merged into one shared
 * list, and the whole group pops once it holds three or more. Each ball starts in a group holding
 * only itself.
 */
using UnityEngine;
using System.Collections;

public class Ball : MonoBehaviour
{
	public int type = 0;
	private AudioSource player;
	public AudioClip SoundBoom;
	public AudioClip SoundBall;
	public AudioClip SoundWall;
	
	private ArrayList list = new ArrayList();
	private float radius = 0.45f;
	private bool remove = false;
	
	void Start()
	{
		player = GetComponent<AudioSource>();
		list.Add(this);
	}
	
	void OnCollisionEnter2D(Collision2D col)
	{
		GameObject obj = col.gameObject;
		
		if (obj.name.Contains("Ball"))
		{
			if (Config.getEnableSound())
				player.PlayOneShot(SoundBall);
			
			Destroy(GetComponent<Rigidbody2D>());
			
			RaycastHit2D[] hits = Physics2D.CircleCastAll(transform.position, radius, Vector2.zero);
			foreach(RaycastHit2D hit in hits)
				ConnectBall(hit.collider.GetComponent<Ball>());
			
			// A ball pops only after touching another ball, and only when its merged group has
			// more than two members.
			if (list.Count > 2)
				while(list.Count > 0)
					((Ball)list[0]).Remove();
		}
		else if (obj.name.Contains("Wall"))
		{
			if (Config.getEnableSound())
				player.PlayOneShot(SoundWall);
			
			Destroy(GetComponent<Rigidbody2D>());
		}
	}
	
	public void ConnectBall(Ball ball)
	{
		// Two balls merge only if they have the same type and are in different lists. The merged
		// list is then assigned to every member, so the whole group shares one ArrayList.
		if (ball && type == ball.type && list != ball.list)
		{
			list.AddRange (ball.list);
			foreach(Ball obj in list)
				obj.list = list;
		}
	}
	
	public void Remove()
	{
		if (!remove)
		{
			if (Config.getEnableSound())
				player.PlayOneShot(SoundBoom);
			
			remove = true;
			list.Remove(this);
			GameLevel.AddPoint();
			GetComponent <SpriteAnimation>().enabled = true;
		}
	}
}
