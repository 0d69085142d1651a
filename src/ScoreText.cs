/*
 * Shows the saved current_score string, defaulting to Score 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreText : MonoBehaviour {
	void Awake(){
		Text text = GetComponent<Text>();
		text.text = PlayerPrefs.GetString("current_score", "Score 0");
	}
}
