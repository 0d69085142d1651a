/*
 * Keeps the shared running score, resets it to 0 on Awake, and redraws it as text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManagement : MonoBehaviour {
	public static int curScore;
	private Text text;

	void Awake(){
		text = GetComponent<Text>();
		text.text = "0";
		curScore = 0;
	}
	
	void Update(){
		text.text = string.Empty + curScore;
	}
}
