/*
 * Once per second, hands the parent platform back to PlatformManager for repositioning once it
 * falls behind the camera.
 */
using UnityEngine;

public class DestroyPointOnPlatform : MonoBehaviour {

	void Start ()
	{
		InvokeRepeating("CheckForCameraPosition", 1, 1);
	}
	
	void CheckForCameraPosition ()
	{
		if(transform.position.z < Camera.main.transform.position.z)
		{
			PlatformManager.instance.RePosition (transform.parent);
		}
	}
}
