/*
 * Boss enemy. It enters moving left, stops at a Redirect0 trigger, and through StartBoss turns
 * vulnerable after 2 s, then bounces between Redirect triggers while firing two lasers. Player
 * hits lower the static health and Player.Slide together. At 0 health, Update pays out score and
 * rockets, raises imDead for Player and destroys the boss. Start resets the statics because they
 * outlive a scene reload.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Serializable so the pair of limits can be set in the inspector.
/// </summary>
[System.Serializable]
public class Bound 
{
	public float yMin, yMax;
}
public class boss : MonoBehaviour {
	
	public static bool ShowBar =false;
	public Bound bound;
	public static bool Invincible = true;
	private float NextFire;
	public static int health = 100;
	public GameObject BossLaser;
	public GameObject BossLaser2;
	public static bool MoveOnce = false;
	/// <summary>
	/// Set by StartBoss so a second Redirect0 contact does not stop and restart the boss.
	/// </summary>
	public static bool notStuck = false;
	public float FireRate = 0.5f;
	public bool Shoot = false;
	public GameObject Explosion;
	public GameObject child;
	public GameObject child2;
	public GameObject child3;
	public GameObject child4;
	public GameObject child5;
	public Transform one;
	public Transform two;

	public static bool imDead = false;
	private float speed = 3f;
	// Use this for initialization
	void Start ()
	{
		imDead = false;
		ShowBar = false;
		Invincible = true;
		MoveOnce = false;
		Shoot = false;
		notStuck = false;
		health = 100;
		rigidbody2D.velocity = -transform.right * speed;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Destroy takes effect at the end of the frame, so transform still works for the
		// Instantiate after it; imDead is consumed by Player.Update.
		if (health <= 0)
		{
			Player.breaker = true;
			Player.cbreaker2 = true;
			GameController.stop = false;

			Explosion.particleSystem.startColor = Color.yellow;
			child.particleSystem.startColor = Color.yellow;
			child2.particleSystem.startColor = Color.yellow;
			child3.particleSystem.startColor = Color.yellow;
			child4.particleSystem.startColor = Color.yellow;
			child5.particleSystem.startColor = Color.yellow;
			SharedValues.Score += 300;
			Destroy(gameObject);
			Instantiate(Explosion, transform.position,transform.rotation);
			Player.rockets += 5;
			imDead = true;
		}
		// Fires both guns every FireRate seconds (0.5 by default) once StartBoss sets Shoot.
		if (Time.time > NextFire && Shoot == true)
		{
			NextFire = Time.time + FireRate;
			audio.Play();
			Instantiate (BossLaser, one.position,
			             one.rotation);
			Instantiate (BossLaser2, two.position,
			             two.rotation);
		}
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		// Health and Slide fall in a 100 to 1 ratio, so Slide tracks health/100; once Slide
		// reaches 0, further hits are ignored.
		if (other.gameObject.tag == "PlayerLaser" && Player.Slide > 0 && Invincible == false)
		{
			Player.Slide -= 0.02f;
			health -= 2;
			Destroy(other.gameObject);
			Player.slider = true;
		}
		if (other.gameObject.tag == "Apoc2" && Invincible == false && Player.Slide > 0)
		{
			Player.Slide -= 0.04f;
			health -= 4;
			Destroy(other.gameObject);
			Player.slider = true;
		}
		if (other.tag == "PlayerRocket" && Player.Slide > 0 && Invincible == false)
		{
			Player.Slide -= 0.06f;
			health -= 6;
			Destroy (other.gameObject);
			Player.slider = true;
		}
		// The Redirect triggers flip the vertical direction, which keeps the boss bouncing.
		if (other.gameObject.tag == "Redirect")
		{
			rigidbody2D.velocity = -transform.up * speed;
		}

		if (other.gameObject.tag == "Redirect2")
		{
			rigidbody2D.velocity = transform.up * speed;
		}
		if (other.gameObject.tag == "Redirect0" && notStuck == false)
		{
			rigidbody2D.velocity = Vector2.zero;
			StartCoroutine(StartBoss());
		}
	}

	/// <summary>
	/// ShowBar asks Player to show the bar; after 2 s of invincibility it starts moving and firing.
	/// </summary>
	IEnumerator StartBoss()
	{
		ShowBar = true;
		notStuck = true;
		yield return new WaitForSeconds (2f);
		Invincible = false;
		rigidbody2D.velocity = transform.up * speed;
		Shoot = true;
	}
}
