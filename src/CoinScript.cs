/*
 * Spins a coin about its vertical axis. Once a magnet-enabled player's coin collector touches it,
 * the coin homes in on the player, but only while its renderer is visible.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour {

	public	GameObject	coinRenderer;
	bool				moveCoinTowardsPlayer;
	public	float		speed = 50;
	
	void Start ()
	{
		moveCoinTowardsPlayer = false;
	}
	
	void Update ()
	{
		// Rotates 120 degrees per second.
		transform.Rotate(Vector3.up * Time.deltaTime * 120);
		if(moveCoinTowardsPlayer == true && coinRenderer.GetComponent<Renderer>().isVisible)
		{
			transform.position = Vector3.MoveTowards(transform.position, PlayerScript.instance.transform.position, speed * Time.deltaTime);
		}
	}
	
	void OnTriggerEnter (Collider other)
	{
		if(other.CompareTag ("CoinCollector") && PlayerPowerManager.instance.isMagnetEnabled == true)
		{
			moveCoinTowardsPlayer = true;
		}
	}
	
	void OnDisable ()
	{
		// Clears the homing flag, so a coin enabled again later starts out stationary.
		moveCoinTowardsPlayer = false;
	}
}
