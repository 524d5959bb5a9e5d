/*
 * Ball moved by touch: it jumps to the touch's x position, rolls to match, and plays its sound on
 * collisions when sound is enabled.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
	AudioSource player;

	// Use this for initialization
	void Start () 
	{
		player = GetComponent<AudioSource>();
	}
	
	void OnCollisionEnter2D(Collision2D col) 
	{
		if(Config.getEnableSound())
		{
			player.Play();
		}
	}
	
	void Update()
	{
		// No movement while nothing touches the screen or while time is stopped for a pause.
		if(Input.touchCount < 1 || Time.timeScale == 0)
		{
			return;
		}

		Vector3 posPlayer = transform.position;
		float deltaX = Global.ConvertScreenToPosX(Input.GetTouch(0).position.x) - posPlayer.x;
		posPlayer.x += deltaX;
		transform.position = posPlayer;

		Vector3 rotation = transform.eulerAngles;
		// Rolls without slipping for a radius of Global.getY(0.15f): moving one circumference,
		// 2πr, turns the ball by -360 degrees.
		rotation.z -= deltaX * 360f / (2f * Mathf.PI * Global.getY(0.15f));
		transform.eulerAngles = rotation;
	}
}
