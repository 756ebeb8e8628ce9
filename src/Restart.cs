using UnityEngine;

public class Restart : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Statics outlive the scene reload, so those that its Start methods do not reset are cleared
	/// before loading.
	/// </summary>
	public void RestartG()
	{
		Sound.Hide = true;
		boss.MoveOnce = false;
		GameController.BossArrive = false;
		AudioListener.pause = false;
		Player.ShieldActive = false;
		Player.Apoc = false;
		Application.LoadLevel (Application.loadedLevelName);
	}
}
