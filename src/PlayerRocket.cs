/*
 * Player rocket: it flies right and, on reaching the boss or an enemy rocket, spawns a green PRock
 * explosion.
 */
using UnityEngine;

public class PlayerRocket : MonoBehaviour {

	public float speed;
	public GameObject PRock;
	public GameObject child1;
	public GameObject child2;
	public GameObject child3;
	public GameObject child4;
	public GameObject child5;
	// Use this for initialization
	void Start () 
	{
		rigidbody2D.velocity = transform.right * speed;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "EnemyRed" || other.tag == "Asteroids" || other.tag == "Sattelite")
		{
			collider2D.enabled = true;
		}
		// This is the same guard boss uses, so the explosion appears only when the hit counts;
		// boss destroys this rocket itself.
		if (other.tag == "Boss" && Player.Slide > 0 && boss.Invincible == false)
		{
			// Colours are written to the referenced PRock and its children before Instantiate, so
			// the new copy starts green.
			PRock.particleSystem.startColor = Color.green;
			child1.particleSystem.startColor = Color.green;
			child2.particleSystem.startColor = Color.green;
			child3.particleSystem.startColor = Color.green;
			child4.particleSystem.startColor = Color.green;
			child5.particleSystem.startColor = Color.green;

			Instantiate(PRock, transform.position, transform.rotation);
		}
		// Destroys the enemy rocket; Rocket's own handler destroys whatever tagged PlayerRocket it
		// touches.
		if (other.tag == "Rocket")
		{
			PRock.particleSystem.startColor = Color.green;
			child1.particleSystem.startColor = Color.green;
			child2.particleSystem.startColor = Color.green;
			child3.particleSystem.startColor = Color.green;
			child4.particleSystem.startColor = Color.green;
			child5.particleSystem.startColor = Color.green;

			Instantiate(PRock, transform.position, transform.rotation);
			Destroy (other.gameObject);
		}
	}
}
