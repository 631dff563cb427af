using UnityEngine;
using UnityEngine.UI;

public class Gate : MonoBehaviour {
	/// <summary>
	/// 选择砖块界面
	/// </summary>
	public SelectMenu mMenu;

	/// <summary>
	/// 单击时候播放的声音
	/// </summary>
	public AudioSource soundOnClick;

	/// <summary>
	/// 关卡ID
	/// </summary>
	public int gateId;

	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Unity only calls this on a click or tap when the object has a collider.
	/// </summary>
	void OnMouseDown() {
		// Without a menu the tap does nothing, not even the sound.
		if (mMenu == null) {
			return;
		}
		
		if (soundOnClick != null) {
			soundOnClick.Play();
		}
		mMenu.startGame(gateId);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
