/*
 * Animates a pause panel with iTween. It starts parked off-screen, slides forward on pause, and
 * slides away before its handlers resume, restart or return to the main menu. The panel is
 * destroyed one second after any choice, so the 0.8 second tween can finish first.
 */
using UnityEngine;

public class PauseScreenScript : MonoBehaviour {
	
	public static PauseScreenScript instance;
	// Use this for initialization
	void Start ()
	{
		instance = this;
		this.transform.position = new Vector3(-20,0,3);
	}
	
	internal void BringItForward ()
	{
		// iTween.Defaults is shared globally, so each method sets the ease type right before its
		// own MoveTo.
		iTween.Defaults.easeType = iTween.EaseType.easeOutBack;
		this.transform.localPosition = new Vector3(6, 0, 2);
		iTween.MoveTo(this.gameObject, new Vector3(-20,20,2), 0.8f);
	}
	
	internal void SendItBack ()
	{
		iTween.Defaults.easeType = iTween.EaseType.easeInBack;
		iTween.MoveTo(this.gameObject, new Vector3(-14,20,2), 0.8f);
	}	
	
	void ResumeButtonClicked ()
	{
		SendItBack ();
		
		// Called by name after half a second, so GameManager must have a method with that exact
		// name.
		GameManager.instance.Invoke("ShowAllPlayingObjects", 0.5f);
		Game.gameState = Game.GameState.Playing;
		
		DestroyPauseScreen ();
	}

	void RestartButtonClicked ()
	{		
		iTween.Defaults.easeType = iTween.EaseType.easeInBack;
		iTween.MoveTo(this.gameObject, new Vector3(-26,20,2), 0.8f);
		GamePlayGUI.instance.Invoke("RestartButtonClicked", 0);
		DestroyPauseScreen ();
	}
	
	void MainMenuButtonClicked ()
	{
		iTween.Defaults.easeType = iTween.EaseType.easeInBack;
		iTween.MoveTo(this.gameObject, new Vector3(-26,20,2), 0.8f);
		GamePlayGUI.instance.Invoke("MainMenuButtonClicked", 1);
		DestroyPauseScreen ();
	}
		
	void DestroyPauseScreen()
	{
		// The one-second delay outlasts the 0.8 second slide-out tween.
		Destroy(this.gameObject, 1);
	}
}
