/*
 * Makes a collider-backed object clickable. It plays an optional sound, then calls a named method
 * after 0.2 seconds.
 */
using UnityEngine;

public class MyButtonScript : MonoBehaviour {

	public	MonoBehaviour scriptToCall;
	public	string		methodToInvoke;
	public	AudioSource	soundOnClick;

	void Start () {
	}
	
	void OnMouseDown ()
	{
		if(scriptToCall == null)
		{
			return;
		}

		if(soundOnClick != null)
		{
			soundOnClick.Play();
		}
		// The 0.2 second delay lets the click sound start before the target method runs.
		scriptToCall.Invoke (methodToInvoke, 0.2f);
	}
}
