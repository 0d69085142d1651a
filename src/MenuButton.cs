/*
 * Click handler that goes back to the MainMenu scene.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour {
	public void onClickMe (){
		Application.LoadLevel("MainMenu");
	}
}
