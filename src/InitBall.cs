/*
 * Brings a new ball in at a random spot near the top and fades it in over timeTimer seconds. When
 * the fade ends, the ball turns solid, falls under physics and is renamed Ball, and this script
 * removes itself. If a landed ball with no Rigidbody2D overlaps the new ball first, the game ends
 * at that spot.
 */
using UnityEngine;

public class InitBall : MonoBehaviour
{
	private float timer = 0.0f;
	public float timeTimer = 1.0f;

	private SpriteRenderer render;
	private Color color;
	
	void Start()
	{
		transform.position = Global.getPosition (Random.Range (0.3f, 0.7f), 0.95f);
		render = GetComponent<SpriteRenderer>();
		color = render.color;
		color.a = 0.0f;
		render.color = color;
	}
	
	void Update()
	{
		timer += Time.deltaTime;
		
		// For example, with timeTimer 1, the alpha is 0.5 after half a second.
		color.a = timer / timeTimer;
		render.color = color;
		
		if (timer >= timeTimer)
		{
			DestroyScript();
		}
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.name.Contains("Ball") && col.GetComponent<Rigidbody2D>() == null)
		{
			GameLevel.setGameOver(transform.position);
			color.a = 1.0f;
			render.color = color;
			
			Destroy(this);
		}
	}
	
	private void DestroyScript()
	{
		color.a = 1.0f;
		render.color = color;
		
		GetComponent<Collider2D>().isTrigger = false;
		GetComponent<Rigidbody2D>().isKinematic = false;
		name = "Ball";
		Destroy(this);
	}
}
