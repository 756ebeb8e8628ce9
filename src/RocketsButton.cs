using UnityEngine;
using UnityEngine.UI;

public class RocketsButton : MonoBehaviour {

	public GameObject rocket;
	public Transform Shotspawn;
	public Button rockets;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// Only disables; Player.FixedUpdate re-enables when rockets arrive.
	if (Player.rockets <= 0)
		{
			rockets.interactable = false;
		}
	}

	public void Clickit()
	{
		// Guards against tapping during the frame before the button disables.
		if (Player.rockets > 0)
		{
			Player.rockets --;
		
			audio.Play();

			Instantiate(rocket, Shotspawn.position, Shotspawn.rotation);
		}
	}


	}
