/*
 * Once the power-up falls behind the camera, clears the generator's on-screen flag and destroys
 * its parent.
 */
using UnityEngine;

public class DestroyPowerUp : MonoBehaviour {

	void Start ()
	{
		InvokeRepeating("CheckForCameraPosition", 1, 1);
	}
	
	void CheckForCameraPosition ()
	{
		if(transform.position.z < Camera.main.transform.position.z)
		{
			PowerUpGenerator.instance.isPowerOnScreen = false;
			Destroy(transform.parent.gameObject);
		}
	}
}
