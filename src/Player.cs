/*
 * Runs the player ship: touch steering, held-fire lasers, keyboard rockets, pickups, damage,
 * health icons and the boss health bar. Much of its state is static so other scripts can drive it:
 * boss lowers Slide and raises slider and imDead, boss.ShowBar reveals the bar, and Restart and
 * RocketsButton change ShieldActive, Apoc and rockets. Update polls these flags every frame and
 * answers with coroutines, each of which runs a timed effect and then restores its flag. Statics
 * outlive a scene reload, so Start resets Health and the breaker flags, but rockets carries over.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class Player : MonoBehaviour {

public float FireRate;
public float speed;
public Boundary boundary;
public GameObject PlayerLaser;
public Transform ShotSpawn;
public GameObject PlayerExplosion;
/// <summary>
/// Static so Restart can clear it; FixedUpdate mirrors it onto the Circle visual.
/// </summary>
public static bool ShieldActive = false;
public GameObject Circle;
	public static bool Apoc = false;
public Button ApocFire;
public GameObject Apoc2;
public MovementZone Touch;

private float nextFire;
public GameObject Rocket;
/// <summary>
/// Rocket stock: boss adds 5 per kill and RocketsButton spends one per shot.
/// </summary>
public static int rockets = 0;
	public Button Nucbutton;
	public GameObject Howto;
	public bool invisible;
	public GameObject Health1;
	public GameObject Health2;
	public GameObject Health3;
	/// <summary>
	/// False while Flash runs, so an enemy laser arriving in that window is neither destroyed nor
	/// does damage.
	/// </summary>
	public bool flashTrigger = true;
	public bool shoot;
	/// <summary>
	/// Hit points from 3 down; Update shows one icon per point and ends the game at 0 or below.
	/// </summary>
	public static int Health = 3; 
	/// <summary>
	/// Movement latches for the first and second touch; they clear only when every finger is
	/// lifted.
	/// </summary>
	private bool pressed2 = false;
	private bool pressed = false;
	public Slider HealthBARSL;
	/// <summary>
	/// Boss health as a 0 to 1 fraction: boss takes 0.01 off per health point, so 100 health reads
	/// 1.0 and 80 reads 0.8.
	/// </summary>
	public static float Slide = 1.0f;
	public Image SLCH;
	public GameObject AOf;
	public static bool slider;
	public Controller2 Cont2;
	public GameController Cont;
	public static bool breaker = false, breaker2 = false;
	public static bool cbreaker = false, cbreaker2 = false;
	private float wait;

	// Use this for initialization

	void Start ()
	{
		// The bar stays hidden until boss.ShowBar asks for it.
		HealthBARSL.gameObject.SetActive (false);
		// Assigned here but never read.
		wait = 20;
		// Statics keep their values from the previous scene, so they are reset on every start.
		breaker = false;
		breaker2 = false;
		cbreaker2 = false;
		cbreaker = false;

		// A stored How above 0 hides the how-to panel; a missing key reads as 0, so the panel
		// shows.
		if (PlayerPrefs.GetInt ("How") > 0)
		{
			Howto.SetActive(false);
		}
		Health = 3;
		invisible = false;

	}
	void Update () {
		// Clearing imDead here makes both coroutines start once per boss kill.
		if (boss.imDead == true) {
			StartCoroutine(Controllers());
			StartCoroutine(HesDead());
			boss.imDead = false;
		}

		HealthBARSL.value = Slide;
		// Update starts Slider on every frame until one of them clears the flag, so several can
		// overlap for 0.2 s.
		if (slider == true)
		{
			StartCoroutine(Slider());
		}
		// boss.ShowBar is a one-shot signal from StartBoss; refilling Slide before showing the bar
		// keeps it from showing a stale value.
		if (boss.ShowBar == true)
		{
			Slide = 1f;
			HealthBARSL.gameObject.SetActive(true);
			boss.ShowBar = false;
		}
	// Icons mirror Health: a rocket hit at 3 leaves 1, so only Health1 stays on.
	if (Health == 3) 
	{
			Health1.SetActive(true);
			Health2.SetActive(true);
			Health3.SetActive(true);	
		}
		if (Health == 2) 
		{
			Health1.SetActive(true);
			Health2.SetActive(true);
			Health3.SetActive(false);	
		}
		if (Health == 1) 
		{
			Health1.SetActive(true);
			Health2.SetActive(false);
			Health3.SetActive(false);	
		}

		// A ram costs 3, so one ram at full health lands here; SharedValues picks up gameOver to
		// show the menu.
		if (Health <= 0) 
		{
			Health1.SetActive(false);
			Health2.SetActive(false);
			Health3.SetActive(false);
			Instantiate(PlayerExplosion, transform.position,transform.rotation);
			SharedValues.gameOver = true;
			SharedValues.end = true;
			Destroy(gameObject);
		}
		// shoot is set by set2 and cleared by sett2; nextFire spaces shots FireRate seconds apart.
		if (shoot && Time.time >nextFire) {
			audio.Play();
			nextFire = Time.time + FireRate;
			Instantiate (PlayerLaser, ShotSpawn.position,
			             ShotSpawn.rotation);
				}
		// LeftControl fires a rocket without spending the rockets stock.
		if (Input.GetKeyDown (KeyCode.LeftControl)) {
			Instantiate (Rocket, ShotSpawn.position,
			             ShotSpawn.rotation);
				}
		
		// Steering changes only y, clamped to boundary; x never moves.
		if (Input.touchCount > 0)
		{
			// Once latched, the touch keeps steering outside the start zone: touch world y 6 with
			// yMax 4 puts the ship at 4.
			if (pressed == true)
			{
				transform.position = new Vector3(
					transform.position.x,
					Mathf.Clamp(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y, boundary.yMin, boundary.yMax),
					transform.position.z);
			}
			else
			{
				Vector3 touchPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
				// A latch only starts left of x -4.4 and above y -3, and only while not firing.
				if (touchPoint.x < -4.4f && touchPoint.y > -3f && shoot == false)
				{
					pressed = true;
				}
			}
			// While shoot is set, the latch is taken from the second touch instead.
			if (Input.touchCount > 1)
			{
				if (pressed2 == true)
				{
					transform.position = new Vector3(
						transform.position.x,
						Mathf.Clamp(Camera.main.ScreenToWorldPoint(Input.GetTouch(1).position).y, boundary.yMin, boundary.yMax),
						transform.position.z);
				}
				else
				{
					Vector3 touchPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(1).position);
					if (touchPoint.x < -4.4f && touchPoint.y > -3f && shoot == true)
					{
						pressed2 = true;
					}
				}
			}
		}
		else
		{
			pressed2 = false;
			pressed = false;
		}
		}

	void FixedUpdate()
	{
		// These buttons are only switched on here; FireApoc and RocketsButton switch them off.
		if (Apoc == true)
		{
			ApocFire.interactable = true;
		}
		if (rockets > 0)
		{
			Nucbutton.interactable = true;
		}
		if (ShieldActive == true)
		{
			Circle.SetActive(true);
		}
		if (ShieldActive == false)
		{
			Circle.SetActive(false);
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// A second shield pickup starts another coroutine, and the first still clears ShieldActive
		// 20 s after its own pickup.
		if (other.gameObject.tag == "Shield")
		{
			StartCoroutine(Shield());
			Destroy(other.gameObject);
		}

		if (other.gameObject.tag == "Invisibility")
		{
			StartCoroutine(Invisible());
			Destroy(other.gameObject);
		}
		if (other.gameObject.tag == "Apoc")
		{
			Apoc = true;
			Destroy(other.gameObject);
		}
		// Shield or invisibility blocks the damage and leaves the rocket alive.
		if (other.gameObject.tag == "Rocket" && ShieldActive == false && invisible == false) 
		{
			Health -= 2;
			Destroy(other.gameObject);
		}
		if (other.gameObject.tag == "Sattelite" || other.gameObject.tag == "EnemyRed" || other.gameObject.tag == "Asteroids") 
		{
			if (ShieldActive == false && invisible == false){
			Health -= 3;
				}
		}
		// Laser damage goes through Flash, which takes 1 point.
		if (other.gameObject.tag == "EnemyLaser" && flashTrigger == true && ShieldActive == false && invisible == false) {
			Destroy(other.gameObject);
			StartCoroutine(Flash());}
	}

	IEnumerator HesDead()
	{
		HealthBARSL.gameObject.SetActive (false);
		AOf.SetActive (true);
		yield return new WaitForSeconds (2f);
		AOf.SetActive (false);
		yield break;
	}
	/// <summary>
	/// Hands control to Cont2 after a boss kill; breaker2 and cbreaker rise at 50 s and Cont
	/// returns 1 s later.
	/// </summary>
	IEnumerator Controllers()
	{
		breaker = true;
		Cont2.enabled = true;
		Cont.enabled = false;
		yield return new WaitForSeconds(50f);
		breaker2 = true;
		cbreaker = true;
		yield return new WaitForSeconds(1f);
		Cont.enabled = true;
		Cont2.enabled = false;

		yield break;
	}

	/// <summary>
	/// Blinks for 1.25 s in total, and flashTrigger blocks further laser hits until it ends.
	/// </summary>
	IEnumerator Flash()
	{
		flashTrigger = false;
		Health -= 1;
		renderer.enabled = false;
		yield return new WaitForSeconds(0.25f);
		renderer.enabled = true;
		yield return new WaitForSeconds (0.25f);
		renderer.enabled = false;
		yield return new WaitForSeconds (0.25f);
		renderer.enabled = true;
		yield return new WaitForSeconds (0.5f);
		flashTrigger = true;
		yield break;
	}

	/// <summary>
	/// 15 s of half-transparent immunity to rockets, rams and lasers.
	/// </summary>
	IEnumerator Invisible()
	{
		invisible = true;
		renderer.material.color = new Color(1f, 1f, 1f, 0.5f);
		yield return new WaitForSeconds(15f);
		renderer.material.color = new Color(1f, 1f, 1f, 1f);
		invisible = false;
		yield break;
	}
	/// <summary>
	/// Tints the bar fill red for 0.2 s after each boss hit.
	/// </summary>
	IEnumerator Slider()
	{
		SLCH.color = Color.red;
		yield return new WaitForSeconds(0.2f);
		SLCH.color = Color.grey;
		slider = false;
	}

	IEnumerator Shield()
	{
		ShieldActive = true;
		yield return new WaitForSeconds(20f);
		ShieldActive = false;
		yield break;
	}
	/// <summary>
	/// The ApocFire button: one Apoc2 blast per pickup.
	/// </summary>
	public void FireApoc()
	{
		if (Apoc == true)
		{
			// Clearing Apoc before spawning makes further presses do nothing until the next
			// pickup.
			Apoc = false;
			ApocFire.interactable = false;
			Instantiate(Apoc2, ShotSpawn.position, ShotSpawn.rotation);
		}
	}
	public void set2()
	{
		shoot = true;
	}
	public void sett2()
	{
		shoot = false;
	}
}
