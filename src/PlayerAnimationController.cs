/*
 * Chooses which running loop the model returns to. PlayRunAnimation is often reached through
 * Invoke after a jump, roll or step. It clears isRolling even outside Playing, then plays
 * RunMagnet or Run depending on the magnet flag.
 */
using UnityEngine;

public class PlayerAnimationController : MonoBehaviour 
{
	public static PlayerAnimationController instance;
	
	void Awake()
	{
		instance = this;
	}
	
	void Start () 
	{
	}

	public void readyRePlay()
	{
		GetComponent<Animation>().Play("Run");
	}
	
	public void PlayRunAnimation()
	{
		PlayerScript.instance.isRolling = false;

		if(Game.gameState != Game.GameState.Playing)
			return;

		if(PlayerPowerManager.instance.isMagnetEnabled)
			GetComponent<Animation>().Play("RunMagnet");
		else
			GetComponent<Animation>().Play("Run");
	}

	/// <summary>
	/// After the magnet ends, this returns to Run unless the game isn't Playing or the jetpack's
	/// Flying clip is still on.
	/// </summary>
	internal void OnMagnetDisable()
	{
		if(Game.gameState != Game.GameState.Playing)
			return;

		if(GetComponent<Animation>().IsPlaying("Flying") == true)
			return;

		GetComponent<Animation>().Play("Run");
	}
}
