/*
 * Positions the camera each LateUpdate behind a target at the fixed height and z offset captured
 * in Awake. The camera's x eases toward the target's x. Its vertical base moves at a capped rate
 * toward either the player's stored base height or, while grounded, using the jetpack, or just off
 * the jetpack, the target's real height.
 */
using UnityEngine;
 
/// Horizontal Distance to the target is always fixed.
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class CameraFollowScript : MonoBehaviour {
 
	public	Transform target;
	
	float distance;
	float height;
    public	float horizontalSpeed = 2.0f;
    
	float currentHeight;
	float currentXPos;
	
	public	float	baseHeight;
	float	currentBaseHeight;
    
	void Awake ()
	{
		height = transform.position.y;
		// Awake reads target.position, so the target must be assigned before the scene starts. The
		// null check in LateUpdate does not cover this.
		distance = transform.position.z - target.position.z;
		
		currentHeight = height;
	} 
	
	// Update is called once per frame
	void LateUpdate () {
		if (!target)
			return;
		
		// Each frame closes a fraction horizontalSpeed * deltaTime of the remaining x gap. At 60
		// fps with the default 2, that is about 3% per frame.
		currentXPos = Mathf.Lerp (currentXPos, target.position.x, 
											horizontalSpeed * Time.deltaTime); 
		
		
		// Set the height of the camera
		
		baseHeight = PlayerScript.instance.baseHeight;
		
		if(PlayerScript.instance.controller.isGrounded || PlayerPowerManager.instance.isJetpackEnabled)
		{
			baseHeight = target.transform.position.y;
		}
		
		if(PlayerPowerManager.instance.isJetPackJustTurnedOff)
		{
			baseHeight = target.transform.position.y;
		}
		
		// Limits vertical catch-up to 50 units per second, so jumps and landings do not snap the
		// camera.
		currentBaseHeight = Mathf.MoveTowards(currentBaseHeight, baseHeight, 50 * Time.deltaTime);
		
		transform.position = new Vector3 (currentXPos, currentHeight + currentBaseHeight, target.position.z+ distance);
	}
}
