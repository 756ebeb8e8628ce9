/*
 * Destroys any object whose collider leaves this trigger, clearing objects that exit the play
 * area.
 */
using UnityEngine;

public class DestroyByBoundary : MonoBehaviour {
	
	void Start () {

	}


	void OnTriggerExit2D(Collider2D other) {
		Destroy (other.gameObject);
	}
	
	void Update () {
	
	}

}
