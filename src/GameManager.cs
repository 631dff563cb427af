/*
 * Holds the gameplay tuning values and lane positions, and drives the shared Game.gameState
 * through start, pause, resume, quiz result and game over. A hit pauses the game and shows the
 * pause canvas, remembering the collider. toFinish either hides that obstacle and resumes after a
 * short delay, or reports the score to the Android activity and ends the game. The GUI popups are
 * triggered through Invoke by method name after a delay.
 */
using UnityEngine;
using System.Collections;
using System.Runtime.InteropServices;

public class GameManager : MonoBehaviour {

	public	static GameManager	instance;
	
	public	Vector4		platformCurveAmount;	//It holds the value of platform curve amount
	public	float[]		lanePositions;
	
	public int powerDuration = 7;			//7 seconds of power duration
	public float jumpHeight = 40;			//40 units upward 
	public float gravity = 120;				//120 units downward per second
	public float jetPackHeight = 30;		//Jetpack goes 30 unit upwards
	public float playerStartSpeed = 50;
	public int numberOfUpperCoins;			//It is number of coins will appear on coin collection point
	public float speedBoostDueToJetPack = 2; //Speed boost of 2x is provided by jetpack
	public float playerLeftRightSpeed = 30;	//Speed of player of switching lanes either from left to right or right to left
	public float gapBetweenCoins = 6;		//Gap between two coins
	/// <summary>
	/// Gates whether the game music plays on resume or continue.
	/// </summary>
	public static 	bool	voiceOpen;
	
	protected GameObject lastCollider;
	
	void Awake ()
	{
		instance = this;
	}
	
	
	void Start ()
	{
		Game.LoadGameSettings ();
		Game.gameState = Game.GameState.Start;
	}
	
	internal void StartGame ()
	{
		// Guard so repeated start taps do not call OnGameStart again.
		if(Game.gameState == Game.GameState.Playing)
		{
			return;
		}
		
		Game.gameState = Game.GameState.Playing;
		GamePlayGUI.instance.OnGameStart ();
	}
	
	
	internal void GamePause ()
	{
		SoundFxManager.instance.gameMusic.Stop ();
		
		Game.gameState = Game.GameState.Pause;		
	}
	
	internal void GameResume ()
	{
		if(voiceOpen)
		{
			SoundFxManager.instance.gameMusic.Play ();
		}
		Game.gameState = Game.GameState.Playing;
	}
	public static int GameGate=1;
	[DllImport("__Internal", EntryPoint="onGameOver")]
    		public static extern void onGameOver(string roleId,int score);
	internal void GameIsPause (GameObject collider)
	{

		// Guard against a second hit while already paused, which would overwrite lastCollider.
		if(Game.gameState == Game.GameState.Pause)
		{
			return;
		}
		
		lastCollider=collider;
		SoundFxManager.instance.gameMusic.Stop ();
		Game.gameState = Game.GameState.Pause;
		
		// Invoked by name after one second, so the method name on GamePlayGUI must stay
		// "ShowPausePopup".
		GamePlayGUI.instance.Invoke("ShowPausePopup", 1);
	}
	public void toFinish(bool va){
		GamePlayGUI.instance.Invoke ("HidePausePopup", 0.1f);
		if(va){
			// A correct result while already playing is ignored.
			if(Game.gameState == Game.GameState.Playing)
			{
				return;
			}
			if(lastCollider!=null){
				// Hides the obstacle that caused the pause, so the run can continue past it.
				lastCollider.transform.parent.gameObject.active=false;
			}
			if(voiceOpen)
			{
				SoundFxManager.instance.gameMusic.Play ();
			}

			PlayerAnimationController.instance.readyRePlay();
			// State goes back to Playing only after half a second, giving the player animation
			// time to get ready.
			StartCoroutine(reContinue(0.5f));
		}else{

			// The role id defaults to "adm" when none is stored. The activity's onGameOver
			// receives the role id and the current score.
			string str=PlayerPrefs.GetString("roleid","adm");
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
			print("find result:renletro:CallAndroid:"+jc);
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"); 
			jo.Call("onGameOver", str,GamePlayGUI.instance.score); 
			jo.Dispose();
			jc.Dispose();
			GameIsOver();
		}
	}
	internal System.Collections.IEnumerator reContinue(float time){
		yield return new  WaitForSeconds(time);
		Game.gameState = Game.GameState.Playing;
	}
	internal void GameIsOver ()
	{
		if(Game.gameState == Game.GameState.GameOver)
		{
			// Guard so the best score is saved and the popup spawned only once.
			return;
		}
		
		SoundFxManager.instance.gameMusic.Stop ();
		Game.gameState = Game.GameState.GameOver;
		
		// Keeps the higher of this run's score and the stored best before saving.
		Game.bestScore = Mathf.Max(GamePlayGUI.instance.score, Game.bestScore);
		Game.SaveGameSettings ();
		
		GamePlayGUI.instance.Invoke("ShowGameOverPopup", 1);
	}
}
