/*
 * Loads the "Game Play" scene when the play button is clicked.
 */
using UnityEngine;

public class MainMenuScreen : MonoBehaviour {

	void PlayButtonClicked ()
	{
		Application.LoadLevel ("Game Play");
	}
	
	void toPlay(){
	
	}
}
