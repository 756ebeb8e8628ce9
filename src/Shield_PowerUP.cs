using UnityEngine;


/// <summary>
/// A drifting pickup; the player destroys it on contact.
/// </summary>
public class Shield_PowerUP : MonoBehaviour {

	public float speed;
	public float minTum;
	public float MaxTum;
	// Use this for initialization
	void Start() 
	{
		// Moves left and spins at a random rate between the two limits.
		rigidbody2D.velocity = -transform.right * speed;
		rigidbody2D.angularVelocity = Random.Range (minTum, MaxTum);
	}
	
	// Update is called once per frame
	void Update() 
	{
	}
}
