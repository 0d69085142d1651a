/*
 * Subclasses set move, and Update hands it to the CharacterController through SimpleMove.
 */
using UnityEngine;

public class CarMain : MonoBehaviour {
	protected CharacterController control;
	protected Vector3 move = Vector3.zero;

	public virtual void Start () {
		control = GetComponent<CharacterController>();
	}
	
	public virtual void Update () {
		control.SimpleMove(move);
	}
}
