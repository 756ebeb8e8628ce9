using UnityEngine;

public class Reset : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Wipes every saved preference, including the high score and the "How" flag.
	/// </summary>
	public void Clicked()
	{
		PlayerPrefs.DeleteAll ();
	}
}
