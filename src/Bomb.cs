/*
 * A bomb turns into a trigger on its first collision and removes every ball it passes. It forwards
 * a hit on a Player object to that object, and it is destroyed once it leaves a wall.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
	void OnCollisionEnter2D(Collision2D col)
	{
		GetComponent<Collider2D>().isTrigger = true;
		OnTriggerEnter2D(col.collider);
		
		if (col.gameObject.name.Contains("Player"))
			col.gameObject.SendMessage("OnCollisionEnter2D", col, SendMessageOptions.DontRequireReceiver);
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.name.Contains("Ball"))
		{
			col.GetComponent<Ball>().Remove();
		}
	}
	
	void OnTriggerExit2D(Collider2D col)
	{
		if (col.name.Contains("Wall"))
		{
			Destroy(gameObject);
		}
	}
}
