/*
 * On click, this loads LevelName only if the AvailChecker on this object reports "ok".
 */
using UnityEngine;

public class LevelButton : MonoBehaviour {
	public string LevelName;

	public void onClickMe() {
		// ambil script akses
		AvailChecker ac = GetComponent<AvailChecker>();
		string curAvail = ac.getAvailStatus();
		
		if(curAvail == "ok"){ //  LOAD GAMENYA
			Application.LoadLevel(LevelName);
		}
	}
}
