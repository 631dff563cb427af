/*
 * At Awake, may replace the "FBX" child with another model chosen by GameManager.GameGate and
 * type. Gates 0, 2, 3 and 5 affect type 0 and show smaill[0] to smaill[3]. Gates 1 and 4 affect
 * type 1 and show big[0] and big[1]. Any other gate or type keeps FBX.
 */
using UnityEngine;

public class ShowMoreBuild : MonoBehaviour 
{
	public int type;
	public GameObject[] smaill;
	public GameObject[] big;
	// Use this for initialization
	void Awake () 
	{
		switch(GameManager.GameGate)
		{
			case 0:
			{
				
			if(type == 0)
			{
				transform.FindChild("FBX").gameObject.SetActive(false);
				smaill[0].gameObject.SetActive(true);
			}
				break;
			}
			
			case 1:
			{
				if(type == 1)
			{transform.FindChild("FBX").gameObject.SetActive(false);
				big[0].gameObject.SetActive(true);}
				break;
			}
			case 2:
			{
				if(type == 0)
			{
				transform.FindChild("FBX").gameObject.SetActive(false);
				smaill[1].gameObject.SetActive(true);}
				break;
			}
			case 3:
			{
				if(type == 0)
			{
				// For example, gate 3 on a type 0 object hides FBX and shows smaill[2], so that
				// array needs at least three entries.
				transform.FindChild("FBX").gameObject.SetActive(false);
				smaill[2].gameObject.SetActive(true);}
				break;
			}
			case 4:
			{
				if(type == 1)
			{transform.FindChild("FBX").gameObject.SetActive(false);
				big[1].gameObject.SetActive(true);}
				break;
			}
			case 5:
			{
				if(type == 0)
			{
				transform.FindChild("FBX").gameObject.SetActive(false);
				smaill[3].gameObject.SetActive(true);}
				break;
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
