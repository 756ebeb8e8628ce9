/*
 * Flies along -transform.right at speed. Trigger messages only change health, and the kill happens
 * in FixedUpdate: it raises ScoreAdd, spawns Explosion, adds to SharedValues.Score and destroys
 * the ship. The <= test also catches health pushed below zero by several hits in one frame.
 */
using UnityEngine;

/// <summary>
/// A red enemy ship worth 25 points, needing 2 laser hits.
/// </summary>
public class EnemyRed : MonoBehaviour {

	public float speed;
	public int health = 2;
	public GameObject Explosion;

	public static bool ScoreAdd = false;

	void Start () 
	{
		rigidbody2D.velocity = -transform.right * speed;
	}

	void FixedUpdate()
	{
		if (health <= 0)
		{
			ScoreAdd = true;
			Instantiate(Explosion, transform.position, transform.rotation);
			SharedValues.Score += 25;
			Destroy(gameObject);
		}
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "PlayerLaser")
		{
			Destroy (other.gameObject);
			health -= 1;
		}
		if (other.gameObject.tag == "Apoc2")
		{
			health = 0;
		}
		if (other.tag == "PlayerRocket")
		{
			health = 0;
			Destroy (other.gameObject, 0.1f);
		}
	}
}
