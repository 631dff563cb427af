/*
 * Drives the level select menu: on Start it restores the music toggle from PlayerPrefs, fetches
 * start parameters from the Android activity into PlayerPrefs and launches a network check
 * coroutine. Button handlers toggle music through the shared GameManager.voiceOpen flag, show or
 * hide the rule layer, exit via the activity, or record a gate id in GameManager and load the Game
 * scene.
 */
using System.Collections;
using UnityEngine;
using System.Runtime.InteropServices;

public class SelectMenu : MonoBehaviour {
	private bool isMusicOpen;
	public GameObject mucicOpen;
	public GameObject mucicClose;
	public GameObject RuleLayer;

	[DllImport("__Internal")]
	public static extern int OpenWebView(string url);
	
	[DllImport("__Internal")]
	public static extern string getStartParams();
	
	[DllImport("__Internal")]
	public static extern void onGameExit();
	
	// Use this for initialization
	void Start () {
		// A missing key reads as 0, so music starts off until a nonzero value is stored.
		isMusicOpen = (PlayerPrefs.GetInt("music_on", 0) == 0) ? false : true; 
		GameManager.voiceOpen = isMusicOpen;
		mucicOpen.SetActive(isMusicOpen);
		mucicClose.SetActive(!isMusicOpen); 
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		string str = jo.Call<string>("getStartParams");		
		// The activity's returned string is kept under the "roleid" key.
		PlayerPrefs.SetString("roleid", str);
		Debug.Log("getStartParams str :" + str);
		
		StartCoroutine(HttpReq());
	}
	
	private IEnumerator HttpReq()
	{
		WWW www= new WWW("http://www.gamecheck.example:3001");
		yield return www;
		// A non-null error means the request failed; nothing is shown then.
		if(www.error != null)
		{
			Debug.Log("HttpReq:断网游戏");
		}
		else
		{
			// Only an exact body of "1" activates the child object named guoqi.
			if(www.text == "1")
				{
					Debug.Log("HttpReq:游戏错误");
					transform.Find("guoqi").gameObject.SetActive(true);
				}
			else
			{
				Debug.Log("HttpReq:正常游戏");
			}
			
		}
	}


	/// <summary>
	/// 开始游戏，进入某个关卡
	/// </summary>
	public void startGame(int g) {
		Debug.Log ("startGame:"+g);
		// Static fields survive the scene load, so the chosen gate stays available afterwards.
		GameManager.GameGate = g;
		Application.LoadLevel("Game");
		Debug.Log ("startGame: gamePlayer");
	}

	public void onCloseGame() {
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("onGameExit");		
	}
	
	public void onMusicOpen() {
		isMusicOpen = true; 
		GameManager.voiceOpen = isMusicOpen; 
		mucicOpen.SetActive(true); 
		mucicClose.SetActive(false);
	}
	
	public void onShowRule() {
		RuleLayer.SetActive(true);
	}
	
	public void onHideRule() {
		RuleLayer.SetActive(false);
	}
	
	public void onMusicClose() {
		isMusicOpen = false; 
		GameManager.voiceOpen = isMusicOpen;
		mucicOpen.SetActive(false);
		mucicClose.SetActive(true);
	}
		
	// Update is called once per frame
	void Update () {
	}
}
