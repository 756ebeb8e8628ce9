/*
 * Flies along -transform.right at speed, and one laser hit is enough to kill it. A rocket that
 * hits it is destroyed only 0.1 s later, so it can still touch other objects. FixedUpdate then
 * raises ScoreAdd2, spawns Explosion and scores.
 */
using UnityEngine;

/// <summary>
/// An orange enemy ship worth 15 points, needing 1 laser hit.
/// </summary>
public class Enemy_Orange : MonoBehaviour {

	public float speed;
	public int health = 1;
	public GameObject Explosion;

	public static bool ScoreAdd2 = false;

	void Start () 
	{
		rigidbody2D.velocity = -transform.right * speed;
	}

	void FixedUpdate()
	{
		if (health <= 0)
		{
			ScoreAdd2 = true;
			Instantiate(Explosion, transform.position, transform.rotation);
			SharedValues.Score += 15;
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
