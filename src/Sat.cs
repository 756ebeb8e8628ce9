/*
 * Tumbling satellite enemy: it drifts left with a random spin. Triggers only lower health;
 * FixedUpdate checks health, adds 50 score and raises ScoreAdd4 so SharedValues shows the grey
 * +50.
 */
using UnityEngine;

public class Sat : MonoBehaviour {

	public float speed;
	public float MinTumble;
	public float MaxTumble;
	/// <summary>
	/// Three lasers, or one Apoc2 blast or player rocket, destroy it.
	/// </summary>
	public int health = 3;
	public GameObject Explosion;
	public GameObject child;
	public GameObject child2;
	public GameObject child3;
	public GameObject child4;
	public GameObject child5;

	
	public static bool ScoreAdd4 = false;

	// Use this for initialization
	void Start () 
	{
		// Each new satellite clears every score popup flag, so the previous +N text disappears
		// when the next one spawns.
		Enemy_Orange.ScoreAdd2 = false;
		EnemyBlue.ScoreAdd3 = false;
		EnemyRed.ScoreAdd = false;
		ScoreAdd4 = false;
		Asteroids.ScoreAdd5 = false;
		rigidbody2D.velocity = -transform.right * speed;
		rigidbody2D.angularVelocity = Random.Range (MinTumble, MaxTumble);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void FixedUpdate()
	{
		// Overkill can push health below zero (1 minus 3 gives -2), hence <= 0.
		if (health <= 0)
		{
			ScoreAdd4 = true;
			Explosion.particleSystem.startColor = Color.gray;
			child.particleSystem.startColor = Color.gray;
			child2.particleSystem.startColor = Color.gray;
			child3.particleSystem.startColor = Color.gray;
			child4.particleSystem.startColor = Color.gray;
			child5.particleSystem.startColor = Color.gray;
			Instantiate(Explosion, transform.position, transform.rotation);
			SharedValues.Score += 50;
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
			// The Apoc2 blast is not destroyed here, so it can go on to hit other things.
			health -= 3;
		}
		if (other.tag == "PlayerRocket")
		{
			health -= 3;
			Destroy (other.gameObject, 0.1f);
		}
	}
}
