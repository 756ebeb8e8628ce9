using UnityEngine;

public class Quit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Ignored in the editor and some platforms.
	/// </summary>
	public void QuitM()
	{
		Application.Quit();
	}
}
