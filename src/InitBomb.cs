using UnityEngine;

/// <summary>
/// Does the same fade-in spawn as InitBall, but for a bomb. It never ends the game and never
/// renames the object, and after the fade the bomb falls as a solid body.
/// </summary>
public class InitBomb : MonoBehaviour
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
		
		color.a = timer / timeTimer;
		render.color = color;
		
		if (timer >= timeTimer)
		{
			DestroyScript();
		}
	}
	
	void DestroyScript()
	{
		color.a = 1.0f;
		render.color = color;
		
		GetComponent<Collider2D>().isTrigger = false;
		GetComponent<Rigidbody2D>().isKinematic = false;
		Destroy(this);
	}
}
