/*
 * Enemy rocket: it flies left and spawns a yellow BRock explosion when it meets an Apoc2 blast,
 * the player or a player rocket. It removes itself only on Apoc2. In the other cases the other
 * side's handler decides: Player destroys it on an unshielded hit, and PlayerRocket destroys
 * objects tagged Rocket.
 */
using UnityEngine;

public class Rocket : MonoBehaviour {

	public float speed;
	public GameObject BRock;
	public GameObject child1;
	public GameObject child2;
	public GameObject child3;
	public GameObject child4;
	public GameObject child5;

	// Use this for initialization
	void Start () 
	{
		rigidbody2D.velocity = -transform.right * speed;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Apoc2")
		{
			// The tint goes onto BRock and its children before copying, so the instance starts
			// yellow.
			BRock.particleSystem.startColor = Color.yellow;
			child1.particleSystem.startColor = Color.yellow;
			child2.particleSystem.startColor = Color.yellow;
			child3.particleSystem.startColor = Color.yellow;
			child4.particleSystem.startColor = Color.yellow;
			child5.particleSystem.startColor = Color.yellow;

			Instantiate(BRock, transform.position, transform.rotation);
			Destroy(gameObject);
		}

		// A shielded or invisible Player takes no damage and leaves this rocket alive, so it
		// explodes visually and flies on.
		if (other.tag == "Player")
		{

			BRock.particleSystem.startColor = Color.yellow;
			child1.particleSystem.startColor = Color.yellow;
			child2.particleSystem.startColor = Color.yellow;
			child3.particleSystem.startColor = Color.yellow;
			child4.particleSystem.startColor = Color.yellow;
			child5.particleSystem.startColor = Color.yellow;

			Instantiate(BRock, transform.position, transform.rotation);
		}
		if (other.tag == "PlayerRocket")
		{
			BRock.particleSystem.startColor = Color.yellow;
			child1.particleSystem.startColor = Color.yellow;
			child2.particleSystem.startColor = Color.yellow;
			child3.particleSystem.startColor = Color.yellow;
			child4.particleSystem.startColor = Color.yellow;
			child5.particleSystem.startColor = Color.yellow;

			Instantiate(BRock, transform.position, transform.rotation);
			Destroy (other.gameObject);
		}
	}
}
