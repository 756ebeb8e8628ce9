/*
 * Sets the object moving at a constant speed opposite its right axis when it spawns.
 */
using UnityEngine;

public class Invisibility : MonoBehaviour {
	public float speed;
	void Start () {
		rigidbody2D.velocity = -transform.right * speed;
	}
	void Update () {
	
	}
}
