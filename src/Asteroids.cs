/*
 * Moves along -transform.right at speed and spins at a random rate between MinTumble and
 * MaxTumble. Trigger hits only lower health: a laser costs one and is destroyed, while Apoc2 or a
 * rocket zeroes it. The kill waits for FixedUpdate, which raises ScoreAdd5, spawns Explosion,
 * scores and destroys the asteroid.
 */
using UnityEngine;

/// <summary>
/// A tumbling asteroid worth 10 points, needing 1 laser hit.
/// </summary>
public class Asteroids : MonoBehaviour {

	public float speed;
	public float MinTumble;
	public float MaxTumble;
	public int health = 1;
	public GameObject Explosion;

	public static bool ScoreAdd5 = false;

	void Start () 
	{
		rigidbody2D.velocity = -transform.right * speed;
		rigidbody2D.angularVelocity = Random.Range (MinTumble, MaxTumble);
	}

	void FixedUpdate()
	{
		if (health <= 0)
		{
			ScoreAdd5 = true;
			Instantiate(Explosion, transform.position, transform.rotation);
			SharedValues.Score += 10;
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
