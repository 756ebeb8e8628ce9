/*
 * Spawns random ships for the 50 s after a boss dies, while Player has GameController switched
 * off. Update starts the loop on Player.cbreaker2 and stops it on Player.breaker2, clearing each
 * flag as it is handled.
 */
using UnityEngine;
using System.Collections;

public class Controller2 : MonoBehaviour {

	public GameObject[] ships;
	public Vector2 spawnValues;
	public float SpawnWait;

	void Update () {
		if (Player.breaker2 == true) {
			Player.breaker2 = false;
			StopAllCoroutines ();
		} else if (Player.cbreaker2 == true) {
			Player.cbreaker2 = false;
			StartCoroutine (SpawnWaves ());
		}
	}

	IEnumerator SpawnWaves () {
		while (true) {
			if (SharedValues.end)
				break;
			GameObject ship = ships [Random.Range (0, ships.Length)];
			Vector2 spawnPosition = new Vector2 (spawnValues.x, Random.Range (-spawnValues.y, spawnValues.y));
			Instantiate (ship, spawnPosition, Quaternion.identity);
			yield return new WaitForSeconds (SpawnWait);
		}
	}
}
