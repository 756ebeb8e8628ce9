/*
 * Keeps the score and runs the game-over screen. Enemy scripts add to the static Score and raise
 * their ScoreAdd flags; FixedUpdate turns these into the +N popup and the score text. When Player
 * raises gameOver, it shows the menu, updates the stored high score and counts the loss. Every
 * third loss shows a preloaded interstitial ad. Start recreates the ad and zeroes Score on each
 * scene load, but loses is static and carries over.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

using GoogleMobileAds.Api;

public class SharedValues : MonoBehaviour {
	
	public static int Score;

	public Text GUIScore;
	public static bool gameOver = false;
	public Text ScoreAddition;
	public Text Scorer;
	public GameObject Try;
	public GameObject BackMenu;
	public GameObject Menu;
	public Button ApocFire;

	public Button Nuc;
	public Text ScoreT;
	public Text Rocke;
	public Text gameover;
	public Text HighScoreT;
	public Text HighScore;
	/// <summary>
	/// Static and replaced in every Start, so ShowAd uses the ad loaded for the current scene.
	/// </summary>
	private static InterstitialAd ad;
	/// <summary>
	/// Counts game overs across reloads; ShowAd takes off 3 whenever it reaches 3.
	/// </summary>
	public static int loses = 0;

	public static bool end = false;
	// Use this for initialization
	void Start ()
	{
		end = false;
		ad = new InterstitialAd("ca-app-pub-0000000000000000/0000000000");
		AdRequest request = new AdRequest.Builder ().Build ();
		ad.LoadAd (request);
		Enemy_Orange.ScoreAdd2 = false;
		EnemyBlue.ScoreAdd3 = false;
		EnemyRed.ScoreAdd = false;
		Sat.ScoreAdd4 = false;
		gameOver = false;
		Score = 0;
	}

	void Update()
	{
		// ShowAd subtracts 3 before its first yield, so only one coroutine starts per third loss.
		if (loses ==3)
		{
			StartCoroutine(ShowAd());
		}
	}
	void FixedUpdate()
	{
		Rocke.text = "x" + Player.rockets;

		// Later checks overwrite the text, so priority runs Asteroids, Sat, Blue, Orange, Red: Red
		// and Sat together show a grey +50.
		if (EnemyRed.ScoreAdd)
		{
			ScoreAddition.color = Color.red;
			ScoreAddition.text = "+25";
		}
		// The text clears only when no flag is set; the flags stay up until something like
		// Sat.Start clears them.
		if (!Enemy_Orange.ScoreAdd2 && !EnemyRed.ScoreAdd && !EnemyBlue.ScoreAdd3 && !Sat.ScoreAdd4 && !Asteroids.ScoreAdd5) 
		{
			ScoreAddition.text = string.Empty;
		}
		
		if (Enemy_Orange.ScoreAdd2)
		{
			ScoreAddition.color = Color.yellow;
			ScoreAddition.text = "+15";
		}
		if (!Enemy_Orange.ScoreAdd2 && !EnemyRed.ScoreAdd && !EnemyBlue.ScoreAdd3 && !Sat.ScoreAdd4 && !Asteroids.ScoreAdd5) 
		{
			ScoreAddition.text = string.Empty;
		}
		
		if (EnemyBlue.ScoreAdd3)
		{
			ScoreAddition.color = Color.blue;
			ScoreAddition.text = "+40";
		}
		if (!Enemy_Orange.ScoreAdd2 && !EnemyRed.ScoreAdd && !EnemyBlue.ScoreAdd3 && !Sat.ScoreAdd4 && !Asteroids.ScoreAdd5) 
		{
			ScoreAddition.text = string.Empty;
		}
		if (Sat.ScoreAdd4)
		{
			ScoreAddition.color = Color.grey;
			ScoreAddition.text = "+50";
		}
		if (!Enemy_Orange.ScoreAdd2 && !EnemyRed.ScoreAdd && !EnemyBlue.ScoreAdd3 && !Sat.ScoreAdd4 && !Asteroids.ScoreAdd5) 
		{
			ScoreAddition.text = string.Empty;
		}
		if (Asteroids.ScoreAdd5)
		{
			ScoreAddition.color = Color.cyan;
			ScoreAddition.text = "+10";
		}
		if (!Enemy_Orange.ScoreAdd2 && !EnemyRed.ScoreAdd && !EnemyBlue.ScoreAdd3 && !Sat.ScoreAdd4 && !Asteroids.ScoreAdd5) 
		{
			ScoreAddition.text = string.Empty;
		}
		GUIScore.text = "Score: " + Score;
		
		// One-shot: it is cleared at the end so each loss is counted once.
		if(gameOver)
		{
			// With Hide false, Sound.Update shows the banner again.
			Sound.Hide = false;
			loses += 1;
			Menu.SetActive(true);
			gameover.text = "Game Over";

			Nuc.interactable = false;
			ApocFire.interactable = false;
			ScoreT.text = "Score";
			Scorer.text = ""+Score;
			Try.SetActive (true);
			BackMenu.SetActive (true);
			// GetInt gives 0 for a missing High, so any positive first score becomes the high
			// score.
			if (Score > PlayerPrefs.GetInt ("High")) 
			{
				PlayerPrefs.SetInt ("High", Score);
				HighScoreT.text = "Highscore";
				HighScore.text = ""+PlayerPrefs.GetInt("High");
			}
			else
			{
				HighScoreT.text = "Highscore";
				HighScore.text = ""+PlayerPrefs.GetInt("High");
			}

			PlayerPrefs.Save ();
			gameOver = false;
		}

	}

	IEnumerator ShowAd()
	{
		loses -= 3;
		yield return new WaitForSeconds(0.5f);
		ad.Show ();
		yield break;

	}
}
