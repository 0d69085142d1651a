/*
 * Each frame this builds a move vector from keyboard or tilt input, nudges the car back once it
 * reaches x of 3 or -3, and then lets CarMain apply it.
 */
using UnityEngine;

public class CarControl : CarMain {
	public float speed = 3.5f;
	public float turnSpeed = 6f;

	public override void Start (){
		base.Start ();
	}

	public override void Update (){
		// buat batesin ke kanan
		if(transform.position.x < 3 && transform.position.x > -3){
			move = new Vector3(Input.GetAxis("Horizontal") * turnSpeed, 0f, speed); 
			// Tilt beyond 0.08 overrides the keyboard; for example, tilt 0.5 with turnSpeed 6
			// gives a sideways speed of 3.
			if(Mathf.Abs(Input.acceleration.x) > 0.08f){
				move = new Vector3(Input.acceleration.x * turnSpeed, 0f, speed);
			}
		}else if(transform.position.x >= 3){
			move = new Vector3(-0.1f, 0f, speed);
		}else if(transform.position.x <= -3){				// pembatas ke kiri
			move = new Vector3(0.1f, 0f, speed);
		}

		base.Update ();
	}
}
