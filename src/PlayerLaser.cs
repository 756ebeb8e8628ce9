using UnityEngine;

public class PlayerLaser : MonoBehaviour {

	public float speed;

	// Use this for initialization
	void Start () 
	{
	// Flies along the spawn's facing; it has no lifetime of its own.
	rigidbody2D.velocity = transform.right * speed;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
