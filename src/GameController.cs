/*
 * Runs six independent timed spawn loops for satellites, red enemy ships, hazards, bonuses, aliens
 * and a boss, each driven by counts and wait times from its own settings object. Every loop waits
 * once, then repeats waves: it spawns Count objects at x = spawnValues.x, pauses between spawns,
 * then pauses between waves. Update reads static flags on Player to halt all loops or restart
 * them. The static stop flag lets the boss loop shut off the red ship waves.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Boundary {
	public float yMin, yMax;
}

[System.Serializable]
public class Sattelite2 {
	public float StartWait, SpawnWait, WaveWait;
	public int Count;
	public GameObject SatObj;
}

[System.Serializable]
public class EnemyRed2 {
	public float StartWait2, SpawnWait2, WaveWait2;
	public int Count2;
}

[System.Serializable]
public class Asteroids2 {
	public float StartWait5, SpawnWait5, WaveWait5;
	public int Count5;
}

[System.Serializable]
public class Shield2 {
	public float StartWait6, SpawnWait6, WaveWait6;
	public int Count6;
}

[System.Serializable]
public class Alien2 {
	public float StartWait7, SpawnWait7, WaveWait7;
	public int Count7;
	public GameObject AlienObj;
}

[System.Serializable]
public class Boss2 {
	public float StartWait7, SpawnWait7, WaveWait7;
	public int Count7;
	public GameObject BossObj;
}

	public class GameController : MonoBehaviour {

		public Boss2 Boss;
		public Alien2 Alien;
		public Shield2 Shield;
		public Asteroids2 Asteroids;
		public EnemyRed2 EnemyRed;
		public Sattelite2 Sattelite;
		public Vector2 spawnValues;
		public GameObject[] hazards;
		public GameObject[] ships;
		public GameObject[] bonuses;
	public static bool BossArrive = false;
	/// <summary>
	/// Set by the boss loop before the boss appears. Only Start clears it, so red ship waves stay
	/// off even after Update restarts the loops.
	/// </summary>
	public static bool stop;
		void Start () {
		stop = false;			
		StartCoroutine(SatteliteSpawnWaves());
		StartCoroutine(EnemyRedSpawnWaves());
		StartCoroutine(AsteroidsSpawnWaves ());
		StartCoroutine(ShieldSpawnWaves());
		StartCoroutine(AlienSpawnWaves());
		StartCoroutine(BossSpawnWaves());

		}

	/// <summary>
	/// Each flag is cleared as soon as it is handled, so a request acts once. If both are set in
	/// one frame, the pause runs this frame and the resume runs on the next.
	/// </summary>
	void Update(){
		if (Player.breaker == true) {
			Player.breaker = false;
			// Stops every spawn loop mid-wait, and nothing records where each loop had got to.
			StopAllCoroutines ();
		} else if (Player.cbreaker == true) {
			Player.cbreaker = false;
			StartCoroutine (SatteliteSpawnWaves ());
			StartCoroutine (EnemyRedSpawnWaves ());
			StartCoroutine (AsteroidsSpawnWaves ());
			StartCoroutine (ShieldSpawnWaves ());
			StartCoroutine (AlienSpawnWaves ());
			// Restarted loops begin from scratch, so each one sits through its StartWait again
			// before it spawns anything.
			StartCoroutine(BossSpawnWaves());
		}
	}	
		IEnumerator SatteliteSpawnWaves (){
		yield return new WaitForSeconds (Sattelite.StartWait);
		while (true) {
			// The end flag is read only at the top of each wave, so a wave that has already
			// started still finishes.
			if (SharedValues.end)
				break;
			for (int i = 0; i < Sattelite.Count; i++) {
				// Height is uniform in [-spawnValues.y, spawnValues.y]. For example, spawnValues
				// (10, 4) places spawns at x 10 and anywhere from y -4 to y 4.
				Vector2 spawnPosition = new Vector2 (spawnValues.x, Random.Range (-spawnValues.y, spawnValues.y));
				Quaternion SpawnRotation = Quaternion.identity;
				Instantiate (Sattelite.SatObj, spawnPosition, SpawnRotation);
				yield return new WaitForSeconds (Sattelite.SpawnWait);
			}

			yield return new WaitForSeconds (Sattelite.WaveWait);

		}

	}
	IEnumerator EnemyRedSpawnWaves (){
		yield return new WaitForSeconds (EnemyRed.StartWait2);
		while (true) {
			if (stop) break;
			if (SharedValues.end)
				break;
			for (int i = 0; i < EnemyRed.Count2; i++) {
				// The integer Random.Range excludes its upper bound, so every ship in the array
				// can be picked and no index runs past its end.
				GameObject ship = ships [Random.Range (0, ships.Length)];
				Vector2 spawnPosition = new Vector2 (spawnValues.x, Random.Range (-spawnValues.y, spawnValues.y));
				Quaternion SpawnRotation = Quaternion.identity;
				Instantiate (ship, spawnPosition, SpawnRotation);
				yield return new WaitForSeconds (EnemyRed.SpawnWait2);
			}

			yield return new WaitForSeconds (EnemyRed.WaveWait2);

		}
	}
	IEnumerator AsteroidsSpawnWaves (){
		yield return new WaitForSeconds (Asteroids.StartWait5);
		while (true) {
			if (SharedValues.end)
				break;
			for (int i = 0; i < Asteroids.Count5; i++) {
				GameObject hazard = hazards [Random.Range(0,hazards.Length)];
				Vector2 spawnPosition = new Vector2 (spawnValues.x, Random.Range (-spawnValues.y, spawnValues.y));
				Quaternion SpawnRotation = Quaternion.identity;
				Instantiate (hazard, spawnPosition, SpawnRotation);
				yield return new WaitForSeconds (Asteroids.SpawnWait5);
			}

			yield return new WaitForSeconds (Asteroids.WaveWait5);

		}
	}


	IEnumerator ShieldSpawnWaves (){
		yield return new WaitForSeconds (Shield.StartWait6);
		while (true) {
			if (SharedValues.end)
				break;
			for (int i = 0; i < Shield.Count6; i++) {
				GameObject bonus = bonuses [Random.Range(0,bonuses.Length)];
				Vector2 spawnPosition = new Vector2 (spawnValues.x, Random.Range (-spawnValues.y, spawnValues.y));
				Quaternion SpawnRotation = Quaternion.identity;
				Instantiate (bonus, spawnPosition, SpawnRotation);
				yield return new WaitForSeconds (Shield.SpawnWait6);
			}

			yield return new WaitForSeconds (Shield.WaveWait6);

		}
	}


	IEnumerator AlienSpawnWaves (){
		yield return new WaitForSeconds (Alien.StartWait7);
		while (true) {
			if (SharedValues.end)
				break;
			for (int i = 0; i < Alien.Count7; i++) {					
				Vector2 spawnPosition = new Vector2 (spawnValues.x, Random.Range (-spawnValues.y, spawnValues.y));
				Quaternion SpawnRotation = Quaternion.identity;
				Instantiate (Alien.AlienObj, spawnPosition, SpawnRotation);
				yield return new WaitForSeconds (Alien.SpawnWait7);
			}

			yield return new WaitForSeconds (Alien.WaveWait7);

		}
	}

	IEnumerator BossSpawnWaves (){
		yield return new WaitForSeconds (Boss.StartWait7);
		while (true) {
			if(SharedValues.end)
				break;
			for (int i = 0; i < Boss.Count7; i++){
				Vector2 spawnPosition = new Vector2(spawnValues.x, -0.5f);
				Quaternion SpawnRotation = Quaternion.identity;
				// Raised before the five-second delay so the red ship loop exits at its next wave
				// check.
				stop = true;
				yield return new WaitForSeconds(5);
				// The boss always spawns at a fixed height of -0.5 rather than a random one.
				Instantiate(Boss.BossObj, spawnPosition, SpawnRotation);
				yield return new WaitForSeconds(Boss.SpawnWait7);				
			}
			yield return new WaitForSeconds(Boss.WaveWait7);

		}
	}
}
