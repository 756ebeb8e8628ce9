/*
 * On a left click, saves "How" as 1 in PlayerPrefs and hides itself.
 */
using UnityEngine;

public class Maybe : MonoBehaviour {
	void Start () {
	
	}

	void Update () {
		if (Input.GetMouseButton (0)) {
			PlayerPrefs.SetInt("How", 1);
			PlayerPrefs.Save();
			gameObject.SetActive(false);
		}
	}
}
