/*
 * Switches the magnet and jetpack power-ups on and off and holds their flags. Each Enable cancels
 * any pending Disable before scheduling a new one after powerDuration, so picking up the same
 * power again restarts its timer. Each Disable clears PowerUpGenerator.isPowerOnScreen, letting
 * the next platform reposition spawn a new power-up.
 */
using UnityEngine;

public class PlayerPowerManager : MonoBehaviour 
{
	public static PlayerPowerManager instance;

	internal bool isMagnetEnabled = false;
	internal bool isJetpackEnabled = false;
	internal bool isJetPackJustTurnedOff = false;

	void Awake()
	{
		instance = this;
	}
	
	void Start () 
	{
	}

	void resetRunAnim()
	{
		PlayerAnimationController.instance.PlayRunAnimation();
	}
	
	internal void EnableJetPack()
	{
		// A pending return to Run would otherwise replace Flying moments later.
		PlayerAnimationController.instance.CancelInvoke("PlayRunAnimation");

		// On landing after the jetpack, this flag makes PlayerScript's Update restore the run
		// animation and clear isJetPackJustTurnedOff.
		PlayerScript.instance.hasJumpedFromGround = true;
		PlayerScript.instance.playerFBX.GetComponent<Animation>().Play("Flying");

		PlayerScript.instance.speedBoostDueToJetPack = GameManager.instance.speedBoostDueToJetPack;
		PlayerScript.instance.jetPackObject.SetActive(true);
		// A value of 1 adds the upward component to PlayerScript's velocity.
		PlayerScript.instance.isJetPackActive = 1;
		isJetpackEnabled = true;
		
		CancelInvoke("DisableJetPack");
		Invoke("DisableJetPack", GameManager.instance.powerDuration);
		
		// A new coin trail starts on every pickup, even if the jetpack is already on.
		StartCoroutine(UpperCoinsScript.instance.CreateJetpackCoins());
	}
	
	internal void DisableJetPack()
	{
		PlayerScript.instance.playerFBX.GetComponent<Animation>().Play("Jump");
		
		PlayerScript.instance.speedBoostDueToJetPack = 1;
		PowerUpGenerator.instance.isPowerOnScreen = false;
		
		// Down swipes stay blocked from here until the player lands.
		isJetPackJustTurnedOff = true;		
		isJetpackEnabled = false;
		PlayerScript.instance.isJetPackActive = 0;
		PlayerScript.instance.jetPackObject.SetActive(false);
	}	
	
	internal void EnableMagnet()
	{
		PlayerScript.instance.playerFBX.GetComponent<Animation>().Play("RunMagnet");
		PlayerScript.instance.magnetObject.SetActive(true);

		isMagnetEnabled = true;
		
		CancelInvoke("DisableMagnet");
		Invoke("DisableMagnet", GameManager.instance.powerDuration);
	}

	void DisableMagnet()
	{
		PowerUpGenerator.instance.isPowerOnScreen = false;
		PlayerScript.instance.magnetObject.SetActive(false);
		PlayerAnimationController.instance.OnMagnetDisable();
		
		isMagnetEnabled = false;
	}
}
