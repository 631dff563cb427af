/*
 * Checks once per second whether the obstacle has fallen behind the camera, then deactivates its
 * parent.
 */
using UnityEngine;

public class DestroyObstacle : MonoBehaviour {
	
	void OnEnable ()
	{
		InvokeRepeating("CheckForCameraPosition", 1, 1);
	}
	
	void CheckForCameraPosition ()
	{
		if(transform.position.z < Camera.main.transform.position.z)
		{
			transform.parent.gameObject.SetActive(false);
		}
	}
}
