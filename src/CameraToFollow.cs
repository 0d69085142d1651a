/*
 * Each frame, the camera copies only the z of mobilkeren and keeps its own x and y.
 */
using UnityEngine;

public class CameraToFollow : MonoBehaviour {
	Transform player; 

	void Awake(){
		player = GameObject.Find("mobilkeren").transform;  
	}

	void Update () {
		transform.position = new Vector3(transform.position.x, transform.position.y, player.transform.position.z);  
	}
}
