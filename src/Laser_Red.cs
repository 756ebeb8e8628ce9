/*
 * Flies opposite its right axis at a set speed and destroys itself on touching an object tagged
 * Apoc2.
 */
using UnityEngine;

public class Laser_Red : MonoBehaviour {
	public float speed;
	void Start () {
		rigidbody2D.velocity = -transform.right * speed;
		
	}
	
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Apoc2") {
			Destroy (this.gameObject);
		}
	}
}
