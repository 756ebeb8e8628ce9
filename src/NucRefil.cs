/*
 * A pickup that drifts opposite its right axis and, on touching the player, adds three rockets and
 * vanishes.
 */
using UnityEngine;

public class NucRefil : MonoBehaviour {
	public float speed;
	void Start () {
		
		rigidbody2D.velocity = -transform.right * speed;
		
	}
	
	void Update () {

		}
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Player") {
			Player.rockets+=3;
			Destroy(this.gameObject);
		}
	}
}
