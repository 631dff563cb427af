/*
 * Dispatches trigger hits on the player by the other collider's tag. Barricades and trains stop
 * the run through GameManager.GameIsPause and play a death clip, unless the jetpack is on.
 * Power-ups are enabled and destroyed. Coins are counted, sounded, flashed and deactivated.
 */
using UnityEngine;

public class PlayerCollisionDetector : MonoBehaviour 
{
	public ParticleEmitter coinPfx;
	
	void OnTriggerEnter(Collider other)
	{
		switch (other.tag)
		{

		case "Side Collider":
		{
			// Restoring the lane makes PlayerScript's Update slide the player back, so a side hit
			// undoes the last step.
			PlayerScript.instance.currentLane = PlayerScript.instance.previousLane;
			break;
		}
		
		case "SmallBarigade":
		{
			if(!PlayerPowerManager.instance.isJetpackEnabled)
			{
				GameManager.instance.GameIsPause(other.GetComponent<Collider>().gameObject);
				PlayerScript.instance.playerFBX.GetComponent<Animation>().Play("DeathOne");
			}
			break;
		}
		
		case "LargeBarigade":
		{
			// A large barricade is also passed while rolling, within the 0.7 s until
			// PlayRunAnimation clears isRolling.
			if(!PlayerPowerManager.instance.isJetpackEnabled && !PlayerScript.instance.isRolling)
			{
				GameManager.instance.GameIsPause(other.GetComponent<Collider>().gameObject);
				PlayerScript.instance.playerFBX.GetComponent<Animation>().Play("DeathTwo");
			}
			
			break;
		}
		
		case "Train":
		{
			if(!PlayerPowerManager.instance.isJetpackEnabled)
			{
				GameManager.instance.GameIsPause(other.GetComponent<Collider>().gameObject);
				PlayerScript.instance.playerFBX.GetComponent<Animation>().Play("DeathTwo");
			}
			break;
		}
		
		

		case ("MagnetPower"):
		{
			PlayerPowerManager.instance.EnableMagnet();
			Destroy(other.gameObject);
			break;
		}
		
		case ("JatPackPower"):
		{
			PlayerPowerManager.instance.EnableJetPack();
			Destroy(other.gameObject);
			break;
		}
		

		case "Coin":
		{
			GamePlayGUI.instance.OnCoinCollected();
						
			if(GameManager.voiceOpen)
				SoundFxManager.instance.coinCollectSound.Play();
			
			coinPfx.emit = true;
			// The particles emit only for this short window, until StopCoinPfxEmition turns them
			// off.
			Invoke("StopCoinPfxEmition", 0.005f);
			// The coin is deactivated rather than destroyed, which hands it back to its pool for
			// GetObject to reuse.
			other.gameObject.SetActive(false);	

			break;
		}
		}
	}
	
	void StopCoinPfxEmition()
	{
		coinPfx.emit = false;
	}
}
