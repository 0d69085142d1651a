using UnityEngine;

public class MainMenuExiter : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Escape always quits from this scene, unlike GameManager, which checks the scene index.
		if(Input.GetKeyDown(KeyCode.Escape)){ 
			Application.Quit();
		}
	}
}
