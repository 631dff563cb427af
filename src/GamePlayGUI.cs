/*
 * In-game HUD that computes the score from the player's distance each frame and counts collected
 * coins. It also shows toasts and serves as the target for the pause and game-over popups that
 * GameManager calls by name.
 */
using UnityEngine;
using System.Linq;
public class GamePlayGUI : MonoBehaviour {
	
	public	static	GamePlayGUI instance;
	
	internal int	score;
	internal int	coinsCollected;
	
	public	GameObject	gameOverScreenPrefab;
	public GameObject gamoverCanvas;
	public	TextMesh	scoreText;
	public	TextMesh	coinText;
	
	public	GameObject	tapToStart;

    	public	Toast mToast;

	
	void Awake () 
	{	
		instance = this;
	}
	
	// Use this for initialization
	void Start ()
	{
		scoreText.text = "0";
		coinText.text = "0";
	}
	
	internal void OnCoinCollected ()
	{
		coinsCollected++;
		coinText.text = coinsCollected.ToString();
	}

    	public void showToast(string str){
    		mToast.toast(str);
    	}
	
	// Update is called once per frame
	void Update ()
	{
		// Score is distance along z minus 2, truncated to an integer and clamped at 0. At z =
		// 102.7 it shows 100, and at z = 1 it shows 0.
		score = (int) (PlayerScript.instance.transform.position.z - 2);
		score = Mathf.Max(0, score);
		scoreText.text = score.ToString();
	}
	
	internal void OnGameStart ()
	{
		scoreText.gameObject.SetActive (true);
		tapToStart.gameObject.SetActive (false);
	}
	
	internal void ContinueButtonClicked ()
	{
		GameManager.instance.GameResume ();
	}
	
	internal void MainMenuButtonClicked ()
	{	
		// Pausing first leaves the state at Pause, so the spawned popup keeps its Continue option.
		GameManager.instance.GamePause ();
		Instantiate(gameOverScreenPrefab, Vector3.zero, Quaternion.identity);
	}
	
	internal void RestartButtonClicked ()
	{
		print ("Restart");
		Application.LoadLevel(Application.loadedLevel);
	}
	
	internal void HidePausePopup ()
	{
		gamoverCanvas.active = false;
	}
	
	internal void ShowPausePopup ()
	{
		gamoverCanvas.active = true;
	}
	
	internal void ShowGameOverPopup ()
	{
		// Hides the in-game home button so it cannot reopen a popup over the game-over screen.
		transform.Find("Home Button").gameObject.active = false;
		Instantiate(gameOverScreenPrefab, Vector3.zero, Quaternion.identity);
	}
}
