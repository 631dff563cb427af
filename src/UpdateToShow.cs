/*
 * Raises a one-time toast with its name once it is armed by setShow(true) and comes within 100
 * units of the player along z.
 */
using UnityEngine;

public class UpdateToShow : MonoBehaviour {

	public string name;
	bool iswaitshow;
	bool isShow;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(isShow || !iswaitshow)
		{
			return;
		}
		Vector3 pos =transform.TransformPoint(Vector3.zero);
		// Truncated to whole units. A landmark behind the player gives a negative value and also
		// triggers.
		int distance = (int)(pos.z - PlayerScript.instance.transform.position.z);
		if(distance < 100)
		{
			isShow =true;
			iswaitshow =false;
			GamePlayGUI.instance.showToast(name);
		}
	}

	public void setShow(bool show)
	{
		iswaitshow =show;
	}
}
