// One test a job (../shared/jobs.md), through the scenes that the example builds and driven as a
// player would, then the rules that the jobs rest on.
using System.IO;
using System.Linq;
using GoogleMobileAds.Common;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Jobs
{
	// Each test starts as a fresh run of the program would: the scripts' statics outlive scenes.
	public Jobs()
	{
		// PlayerPrefs keeps its values in the file at this path, so deleting the file first means
		// no high score or how-to flag from an earlier test is read back.
		var prefs = Path.Combine(Path.GetTempPath(), "space-shooter-tests.prefs");
		File.Delete(prefs);
		PlayerPrefs.path = prefs;
		Random.seed = 3;
		Scenes.Register();
		Engine.Reset();
		Player.rockets = 0;
		Player.Apoc = Player.ShieldActive = false;
		// Slide is static, and one test sets it to 0 to stop boss damage, so it goes back to 1
		// here.
		Player.Slide = 1;
		SharedValues.loses = 0;
		Sound.onlyOnce = Sound.Hide = false;
		AudioListener.volume = 1;
		// The banner and interstitial tests assert exact totals of these counters, so the counters
		// start from zero.
		StandInClient.BannersCreated = StandInClient.InterstitialsShown = 0;
	}

	static GameObject Find(string name) { return Engine.Find(name); }
	static string Text(string name) { return Find(name).GetComponent<Text>().text; }
	/// <summary>
	/// Only objects active in the hierarchy count, and a name matches if it equals any of the given
	/// ones.
	/// </summary>
	static int Count(params string[] names) { return Engine.objects.Count(o => names.Contains(o.name) && o.activeInHierarchy); }
	/// <summary>
	/// Each heart object stands for one life, so a new game gives 3 and game over gives 0.
	/// </summary>
	static int Lives() { return Count("Health1", "Health2", "Health3"); }
	static bool Usable(string button) { return Find(button).GetComponent<Button>().interactable; }
	static GameObject Spawn(GameObject prefab, float x, float y) { return (GameObject)Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity); }
	// A finger on the left strip of the screen at world height y.
	static Vector2 Finger(float y) { return new Vector2(100, (y / 10 + 0.5f) * 480); }

	static void Click(string button)
	{
		Engine.Click(Find(button).GetComponent<Button>());
		// The extra frame lets the button's handler take effect before the caller checks anything.
		Engine.Frame();
	}

	// The menu, then a game, as a player comes to it.
	static GameController Game()
	{
		// The menu runs its setup before the game does, so calling this twice goes through the
		// menu twice.
		Engine.Load("Main_Menu");
		Engine.Frame();
		Engine.Load("Game");
		Engine.Frame();
		return Find("GameController").GetComponent<GameController>();
	}

	// Holds fire at an enemy put ahead of the ship until it dies; returns what its death scored.
	static int Shoot(GameObject prefab)
	{
		// At x = 2 the enemy sits in front of the ship, in the path of its lasers.
		var enemy = Spawn(prefab, 2, 0);
		var player = Find("Player").GetComponent<Player>();
		player.set2();
		int before;
		do
		{
			// This is read at the start of every frame, so after the loop it holds the score from
			// just before the frame that removed the enemy.
			before = SharedValues.Score;
			Engine.Frame();
		} while (Engine.objects.Contains(enemy));
		player.sett2();
		// The returned difference covers the killing frame and this one extra frame after fire is
		// released.
		Engine.Frame();
		return SharedValues.Score - before;
	}

	// Steers the ship into the newest satellite until the game over menu shows.
	static void Crash()
	{
		// The touch starts at mid height inside the left strip, which is what lets it steer.
		Engine.touches.Add(Finger(0));
		Engine.Frame();
		// The 1500-frame cap ends the loop if the game never ends, and the assert below then
		// fails.
		for (int i = 0; Find("Menu") == null && i < 1500; i++)
		{
			var sat = Engine.objects.LastOrDefault(o => o.name == "Satellite" && o.activeInHierarchy);
			if (sat != null) Engine.touches[0] = Finger(sat.transform.position.y);
			Engine.Frame();
		}
		Engine.touches.Clear();
		Assert.NotNull(Find("Menu"));
	}

	[Fact]
	public void SplashHoldsFadesAndLoadsMusic()
	{
		Engine.Load("Logo");
		// The logo is fully opaque at 1.5 s and about half faded near 2 s; the scene is still Logo
		// at 3 s, and Music has loaded by 3.2 s.
		Engine.Run(1.5f);
		var logo = Find("Logo").renderer.material;
		Assert.Equal(1f, logo.color.a);
		Engine.Run(0.5f);
		Assert.InRange(logo.color.a, 0.3f, 0.7f);
		Engine.Run(1f);
		Assert.Equal("Logo", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("Music", Application.loadedLevelName);
	}

	[Fact]
	public void BannerIsMadeOnceHiddenAfterRestartAndShownAtGameOver()
	{
		Game();
		// Two passes through the menu must still create only one banner.
		Game();
		Assert.Equal(1, StandInClient.BannersCreated);
		Assert.True(StandInClient.BannerVisible);
		Crash();
		Click("Try");
		// One more frame after the restart, the banner must be hidden.
		Engine.Frame();
		Assert.False(StandInClient.BannerVisible);
		Crash();
		Assert.True(StandInClient.BannerVisible);
	}

	[Fact]
	public void MuteTogglesTheVolume()
	{
		Engine.Load("Main_Menu");
		Engine.Frame();
		Click("Mute");
		Assert.Equal(0f, AudioListener.volume);
		Click("Mute");
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void QuitEndsTheApplication()
	{
		Engine.Load("Main_Menu");
		Engine.Frame();
		Click("Quit");
		Assert.True(Application.quitting);
	}

	[Fact]
	public void ResetWipesTheHighScoreAndTheHowToFlag()
	{
		PlayerPrefs.SetInt("High", 120);
		PlayerPrefs.SetInt("How", 1);
		Engine.Load("Main_Menu");
		Engine.Frame();
		Click("Reset");
		Assert.Equal(0, PlayerPrefs.GetInt("High"));
		Game();
		// Reset also cleared the How flag, so the how-to screen comes back in the next game.
		Assert.NotNull(Find("HowTo"));
	}

	[Fact]
	public void HowToShowsInTheFirstGameOnlyUntilTapped()
	{
		Game();
		Assert.NotNull(Find("HowTo"));
		// A mouse press held for one frame counts as a tap on the how-to screen.
		Engine.mouse = true;
		Engine.Frame();
		Engine.mouse = false;
		Assert.Null(Find("HowTo"));
		PlayerPrefs.path = PlayerPrefs.path;	// read back from the file, as the next run would
		Game();
		Assert.Null(Find("HowTo"));
	}

	[Fact]
	public void BackgroundScrollsRightAndJumpsBackEveryTile()
	{
		Game();
		var background = Find("Background").transform;
		Engine.Run(10);
		// After 10 s the background has moved 2.5 to the right. At that rate 66 s would reach
		// 16.5, so a reading of about 0.5 shows that it jumped back along the way.
		Assert.InRange(background.position.x, 2.4f, 2.6f);
		Engine.Run(56);
		Assert.InRange(background.position.x, 0.4f, 0.6f);
	}

	[Fact]
	public void WavesSpawnAtTheRightEdgeAfterTheirWaitsAndStopAtTheEnd()
	{
		Game();
		// The first satellite appears between 1.9 s and 2.1 s, at x 8.5 to 9.
		Engine.Run(1.9f);
		Assert.Equal(0, Count("Satellite"));
		Engine.Run(0.2f);
		Assert.Equal(1, Count("Satellite"));
		Assert.InRange(Find("Satellite").transform.position.x, 8.5f, 9f);
		Engine.Run(8.2f);
		Assert.Equal(3, Count("Satellite"));
		Engine.Run(0.3f);
		Assert.Equal(4, Count("Satellite"));
		Crash();
		// Twenty seconds after game over no enemy of any kind is left, so spawning has stopped.
		Engine.Run(20);
		Assert.Equal(0, Count("Satellite", "EnemyRed", "Enemy_Orange", "EnemyBlue", "Asteroid"));
	}

	[Fact]
	public void FingerSteersTheShipHeldFireShootsAndControlFiresARocket()
	{
		Game();
		var ship = Find("Player");
		Engine.touches.Add(Finger(0));
		Engine.Frame();
		// One frame after the finger moves to y = 3, the ship is at that height.
		Engine.touches[0] = Finger(3);
		Engine.Frame();
		Assert.InRange(ship.transform.position.y, 2.9f, 3.1f);
		Engine.touches.Clear();
		ship.GetComponent<Player>().set2();
		// One second of held fire yields four lasers.
		Engine.Run(1);
		Assert.Equal(4, Count("PlayerLaser"));
		Engine.key = KeyCode.LeftControl;
		Engine.Frame();
		Assert.Equal(1, Count("PlayerRocket"));
	}

	[Fact]
	public void EnemyShotsTakeLivesAndTheLastOneEndsTheGame()
	{
		var gc = Game();
		var boss = gc.Boss.BossObj.GetComponent<boss>();
		// At x = −4.5 the shot lands on the ship, and the first prefab costs one of three lives.
		Spawn(boss.BossLaser, -4.5f, 0);
		Engine.Run(0.6f);
		Assert.Equal(2, Lives());
		// The second prefab takes both remaining lives, so the ship explodes and the game over
		// text appears.
		Spawn(boss.BossLaser2, -4.5f, 0);
		Engine.Run(0.6f);
		Assert.Equal(0, Lives());
		Assert.Null(Find("Player"));
		Assert.NotNull(Find("Explosion"));
		Assert.Equal("Game Over", Text("GameOver"));
	}

	[Fact]
	public void LasersKillEachEnemyForItsScoreAndPopup()
	{
		var gc = Game();
		// Each pair holds an enemy prefab and the score it must give, which is also the popup
		// text. The five add up to 140.
		foreach (var kill in new[] { (gc.ships[0], "+25"), (gc.ships[1], "+15"), (gc.Alien.AlienObj, "+40"), (gc.Sattelite.SatObj, "+50"), (gc.hazards[0], "+10") })
		{
			Assert.Equal(kill.Item2, "+" + Shoot(kill.Item1));
			Assert.Equal(kill.Item2, Text("Popup"));
		}
		Assert.Equal("Score: " + SharedValues.Score, Text("Score"));
	}

	[Fact]
	public void RefillGivesThreeRocketsThatTheButtonFiresUntilNoneAreLeft()
	{
		var gc = Game();
		// The Rockets button stays unusable while the count is zero.
		Assert.False(Usable("Rockets"));
		// Dropping bonuses[2] on the ship adds three rockets.
		Spawn(gc.bonuses[2], -4.5f, 0);
		Engine.Run(0.6f);
		Assert.Equal("x3", Text("RocketCount"));
		Click("Rockets");
		// With the shot placed in the rocket's path, both vanish and leave two explosions.
		Spawn(gc.Boss.BossObj.GetComponent<boss>().BossLaser2, 2, 0);
		Engine.Run(0.6f);
		Assert.Equal(0, Count("Rocket", "PlayerRocket"));
		Assert.Equal(2, Count("Explosion"));
		Click("Rockets");
		Spawn(gc.Sattelite.SatObj, 2, 0);
		Engine.Run(1);
		Assert.Equal(50, SharedValues.Score);
		// The third rocket empties the count, so the button becomes unusable again.
		Click("Rockets");
		Assert.Equal("x0", Text("RocketCount"));
		Assert.False(Usable("Rockets"));
	}

	[Fact]
	public void KilledBossGivesPointsAndRocketsThenController2SpawnsFor50Seconds()
	{
		Game();
		Player.ShieldActive = true;	// a shield that lasts, so the ship lives through the whole fight
		// By 65.1 s the boss is out and GameController.stop is set.
		Engine.Run(65.1f);
		var bossObj = Find("Boss");
		Assert.True(GameController.stop);
		Find("Player").GetComponent<Player>().set2();
		int score = 0, rockets = 0;
		// Fire is held throughout and Left Control is pressed every fifth frame; the 3000-frame
		// cap bounds the fight.
		for (int i = 0; Engine.objects.Contains(bossObj) && i < 3000; i++)
		{
			// These are read before each frame, so after the loop they hold the values from just
			// before the killing frame.
			score = SharedValues.Score;
			rockets = Player.rockets;
			Engine.key = i % 5 == 0 ? KeyCode.LeftControl : KeyCode.None;
			Engine.Frame();
		}
		Find("Player").GetComponent<Player>().sett2();
		// The kill is worth 300 points and 5 rockets.
		Assert.Equal(score + 300, SharedValues.Score);
		Assert.Equal(rockets + 5, Player.rockets);
		Engine.Frame();
		Assert.NotNull(Find("BossDown"));
		Assert.Null(Find("BossBar"));
		// For the next 15 s enemy ships come but no satellites.
		Engine.Run(15);
		Assert.Equal(0, Count("Satellite"));
		Assert.NotEqual(0, Count("EnemyRed", "Enemy_Orange", "EnemyBlue"));
		Engine.Run(34);
		// About 49 s after the kill Controller2 is still running. By 51.5 s it is off and
		// GameController is back on.
		Assert.True(Find("Controller2").GetComponent<Controller2>().enabled);
		Engine.Run(2.5f);
		Assert.False(Find("Controller2").GetComponent<Controller2>().enabled);
		Assert.True(Find("GameController").GetComponent<GameController>().enabled);
		Engine.Run(2);
		// Two seconds later satellites come again, and no object named Enemy-something is past x =
		// 5.
		Assert.NotEqual(0, Count("Satellite"));
		Assert.DoesNotContain(Engine.objects, o => o.name.StartsWith("Enemy") && o.transform.position.x > 5);
	}

	[Fact]
	public void GameOverShowsTheScoresSavesABeatenHighScoreAndEveryThirdShowsAnAd()
	{
		var gc = Game();
		Shoot(gc.Sattelite.SatObj);
		Crash();
		// Each label name is paired with the text it must show on the game over menu.
		Assert.Equal(new[] { "Game Over", "Score", "50", "Highscore", "50" }, new[] { "GameOver", "ScoreTitle", "FinalScore", "HighscoreTitle", "Highscore" }.Select(Text));
		PlayerPrefs.path = PlayerPrefs.path;	// read back from the file
		// The beaten high score of 50 reached the file.
		Assert.Equal(50, PlayerPrefs.GetInt("High"));
		Click("Try");
		Crash();
		// A second game with no kills ends at 0 and leaves the high score at 50.
		Assert.Equal("0", Text("FinalScore"));
		Assert.Equal("50", Text("Highscore"));
		Click("Try");
		Crash();
		// On the third loss counted from zero, the interstitial comes within half a second rather
		// than at once.
		Assert.Equal(0, StandInClient.InterstitialsShown);
		Engine.Run(0.5f);
		Assert.Equal(1, StandInClient.InterstitialsShown);
	}

	[Fact]
	public void TryAgainStartsAFreshGame()
	{
		var gc = Game();
		Shoot(gc.Sattelite.SatObj);
		Crash();
		Click("Try");
		// One frame after the click the new game is in place.
		Engine.Frame();
		Assert.Equal("Score: 0", Text("Score"));
		Assert.Equal(3, Lives());
		Assert.NotNull(Find("Player"));
		Assert.Null(Find("Menu"));
	}

	[Fact]
	public void ApocPickupArmsTheButtonForOneBlast()
	{
		var gc = Game();
		// The button stays unusable until bonuses[3] is picked up.
		Assert.False(Usable("ApocFire"));
		Spawn(gc.bonuses[3], -4.5f, 0);
		Engine.Run(0.6f);
		Assert.True(Usable("ApocFire"));
		Spawn(gc.Sattelite.SatObj, 3, 0);
		Click("ApocFire");
		Assert.False(Usable("ApocFire"));
		// The first press disabled the button, and two presses leave exactly one Apoc2.
		Click("ApocFire");
		Assert.Equal(1, Count("Apoc2"));
		Engine.Run(1.5f);
		// Within 1.5 s the blast kills the satellite for 50.
		Assert.Equal(50, SharedValues.Score);
	}

	[Fact]
	public void WhatLeavesThePlayAreaAndOldExplosionsAreRemoved()
	{
		var gc = Game();
		Shoot(gc.Sattelite.SatObj);
		// The kill leaves one explosion, which is still there at 4.8 s and gone by 5 s.
		Assert.Equal(1, Count("Explosion"));
		Engine.Run(4.8f);
		Assert.Equal(1, Count("Explosion"));
		Assert.Equal(0, Count("PlayerLaser"));
		Engine.Run(0.2f);
		Assert.Equal(0, Count("Explosion"));
	}

	// Rules the jobs rest on.

	[Fact]
	public void LaserHitsGiveAShortImmunityAndPickupsBlockDamage()
	{
		var gc = Game();
		var laser = gc.Boss.BossObj.GetComponent<boss>().BossLaser;
		Spawn(laser, -4.5f, 0);
		// The second laser arrives 0.9 s after the first, inside the immunity, so it costs
		// nothing.
		Engine.Run(0.9f);
		Spawn(laser, -4.5f, 0);
		Engine.Run(0.6f);
		Assert.Equal(2, Lives());
		// The third laser lands after the immunity ends and costs one life.
		Spawn(laser, -4.5f, 0);
		Engine.Run(0.6f);
		Assert.Equal(1, Lives());
		foreach (var pickup in new[] { 1, 0 })	// the shield's flag outlives the scene, so it goes last
		{
			gc = Game();
			// In a fresh game, each pickup followed by a satellite dropped on the ship must leave
			// all three lives.
			Spawn(gc.bonuses[pickup], -4.5f, 0);
			Engine.Run(0.6f);
			Spawn(gc.Sattelite.SatObj, -4.5f, 0);
			Engine.Run(0.6f);
			Assert.Equal(3, Lives());
		}
	}

	[Fact]
	public void OnlyAFingerStartingInTheLeftStripSteersAndASecondOnlyWhileFiring()
	{
		Game();
		var ship = Find("Player");
		// A touch that starts outside the left strip never steers, even after it moves into the
		// strip.
		Engine.touches.Add(new Vector2(400, 400));
		Engine.Run(0.1f);
		Engine.touches[0] = Finger(-4);
		Engine.Run(0.1f);
		// A second finger added while not firing is ignored, so the ship stays at 0.
		Engine.touches.Add(Finger(2));
		Engine.Run(0.1f);
		Assert.Equal(0f, ship.transform.position.y);
		ship.GetComponent<Player>().set2();
		// While firing, the second finger steers and takes the ship to y ≈ 2.
		Engine.touches[0] = new Vector2(700, 50);
		Engine.Run(0.1f);
		Assert.InRange(ship.transform.position.y, 1.9f, 2.1f);
	}

	[Fact]
	public void BossTakesDamageOnlyWhenVulnerableAndItsBarAboveZero()
	{
		var gc = Game();
		Player.ShieldActive = true;
		Spawn(gc.Boss.BossObj, 9, -0.5f);
		Find("Player").GetComponent<Player>().set2();
		Engine.Run(2.5f);
		// For the first 2.5 s hits do nothing; 4 s later health has dropped.
		Assert.Equal(100, boss.health);
		Engine.Run(4);
		Assert.True(boss.health < 100);
		// With Slide at 0, further hits leave health where it was.
		Player.Slide = 0;
		int health = boss.health;
		Engine.Run(4);
		Assert.Equal(health, boss.health);
	}
}
