/*
 * Keeps the screen awake, owns the one banner ad and mutes or unmutes audio. The banner is created
 * once per app run, in the first Start on Main_Menu, and kept static; Update then shows or hides
 * it from Hide, which Restart and SharedValues set.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class Sound : MonoBehaviour {

	public bool Sounds = true;
	public static bool Hide;
	public static bool Move = false;
	public static bool onlyOnce;
	private static BannerView bannerView;
	// Use this for initialization
	void Start () 
	{
		if (Application.loadedLevelName == "Main_Menu" && onlyOnce == false)
		{
			onlyOnce = true;
			bannerView = new BannerView ("ca-app-pub-0000000000000000/1111111111", AdSize.Banner , AdPosition.Top);
			AdRequest request = new AdRequest.Builder ().Build ();
			bannerView.LoadAd (request);
		}
		Move = false;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

	}

	// Update is called once per frame
	void Update ()
	{
		if (Hide == true)
		{
			bannerView.Hide();
		}
		else
		{
			bannerView.Show ();
		}
	}

	public void Togg()
	{
		if (Sounds == true)
		{
			AudioListener.volume = 0;
			Sounds = false;
		}
		else if (Sounds == false)
		{
			AudioListener.volume = 1;
			Sounds = true;
		}

	}


	}
