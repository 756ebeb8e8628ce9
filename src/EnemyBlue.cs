/*
 * Moves along -transform.right at speed without spinning. Each laser hit takes one health and
 * destroys the laser, while Apoc2 or a rocket zeroes health outright. The next FixedUpdate at zero
 * or below raises ScoreAdd3, spawns Explosion, adds to SharedValues.Score and destroys the ship.
 */
using UnityEngine;

/// <summary>
/// A blue enemy ship worth 40 points, needing 3 laser hits.
/// </summary>
public class EnemyBlue : MonoBehaviour {

	public float speed;
	public int health = 3;
	public GameObject Explosion;

	public static bool ScoreAdd3 = false;

	void Start () 
	{
		rigidbody2D.velocity = -transform.right * speed;
	}

	void FixedUpdate()
	{
		if (health <= 0)
		{
			ScoreAdd3 = true;
			Instantiate(Explosion, transform.position, transform.rotation);
			SharedValues.Score += 40;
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
