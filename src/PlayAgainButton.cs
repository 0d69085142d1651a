/*
 * Outside the main menu, this reloads the saved replay_level scene; in the main menu, it hides
 * itself and shows LevelHolder instead.
 */
using UnityEngine;

public class PlayAgainButton : MonoBehaviour {
	public GameObject LevelHolder;
	public bool isMainMenu;

	void Awake(){

	}

	public void onClickMe(){
		if(!isMainMenu){
			string curLev = PlayerPrefs.GetString("replay_level", "Terrain1_normal");
			Application.LoadLevel(curLev);
		}else{
			LevelHolder.SetActive(true);	// FOR LEVEL
			gameObject.SetActive(false);	// Hide MAIN MENU
		}
	}
}
