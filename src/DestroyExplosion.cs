/*
 * Removes its own game object five seconds after it starts.
 */
using UnityEngine;

public class DestroyExplosion : MonoBehaviour {

	void Start () {
		Destroy (gameObject, 5f);
	}

	void Update () {
	
	}
}
