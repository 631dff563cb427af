/*
 * A popup that shows the final score at a fixed screen position and offers resume, restart and
 * main menu. The Continue option is hidden when the game has already ended.
 */
using UnityEngine;

public class GameOverPopupScript : MonoBehaviour {
	
	public static GameOverPopupScript instance;
	Vector3 displayPosition;
	
	public	TextMesh	scoreText;
	
	void Awake ()
	{
		// This only hides Continue in the GameOver state. When opened from the in-game menu the
		// state is Pause, so Continue stays.
		if(Game.gameState == Game.GameState.GameOver)
		{
			transform.Find("Continue").gameObject.active = false;
		}
		
		instance = this;
	}
	
	// Use this for initialization
	void Start ()
	{	
		
		displayPosition = new Vector3(-50, 0 ,0);
		transform.position = displayPosition;
		
		scoreText.text = string.Empty + GamePlayGUI.instance.score.ToString();
	}
	
	/// <summary>
	/// These handlers are private, so they are only reached by name-based calls such as
	/// MyButtonScript's Invoke.
	/// </summary>
	void ResumeButtonClicked()
	{
		// The short delay lets the click finish before the popup is removed.
		Destroy(this.gameObject, 0.1f);
		GameManager.instance.GameResume();
	}
	
	void RestartButtonClicked()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
	
	void MainMenuButtonClicked()
	{
		Application.LoadLevel("SelectMenu");
	}
}
