/*
 * Loads the scene saved as next_level, falling back to Level1.
 */
using UnityEngine;

public class NextLevelButton : MonoBehaviour {
	public void onClickMe() {
		string curLev = PlayerPrefs.GetString("next_level", "Level1");
		Application.LoadLevel(curLev);
	}
}
