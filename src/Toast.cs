/*
 * Shows a TextMesh message for two seconds. toast sets the text and timer and shows the object.
 * Update counts down and hides it at zero.
 */
using UnityEngine;

public class Toast : MonoBehaviour {

	public TextMesh mText;
	public float mTime;
	void Start () {
		mTime =0;
		this.gameObject.active =false;

	}

	public void toast(string name)
	{
		mText.text =name;
		mTime =2;
		this.gameObject.active =true;
		Debug.Log ("toast:"+name);
	}

	void Update()
	{
		// A timer of 0 means no toast is showing.
		if(mTime ==0)
		{
			return;
		}
		mTime -=Time.deltaTime;
		if(mTime <=0)
		{
			mTime =0;
			this.gameObject.active =false;
		}
	}
}
