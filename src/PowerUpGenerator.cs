/*
 * Keeps at most one power-up in play. It instantiates a random prefab in a random lane at the
 * given z, then blocks further spawns until PlayerPowerManager clears isPowerOnScreen.
 */
using UnityEngine;

public class PowerUpGenerator : MonoBehaviour 
{
	public static PowerUpGenerator instance;
	public GameObject[] powerUps;

	internal bool isPowerOnScreen;

	void Awake () 
	{
		instance = this;
	}

	internal void GenerateRandomPower(Vector3 pos)
	{
		if(isPowerOnScreen)  // if power is already on screen
			return;
		
		isPowerOnScreen = true;
		
		// The integer Range excludes 3, giving lane 0, 1 or 2.
		pos.x = GameManager.instance.lanePositions[Random.Range(0, 3)];
		
		Instantiate(powerUps[Random.Range(0, powerUps.Length)], pos, Quaternion.identity);
	}
}
