/*
 * Builds each scene that the code names, as the editor would lay it out: the game's scripts with
 * every field wired, and plain placeholders for art. The screen is 800 x 480 pixels over a world
 * from about (-8.3, -5) to (8.3, 5).
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		// The Logo scene is one object carrying a Renderer and logoFade; the Music scene builds
		// nothing at all.
		Engine.scenes["Logo"] = () => new GameObject("Logo").AddComponent<Renderer>().gameObject.AddComponent<logoFade>();
		Engine.scenes["Music"] = () => { };
		Engine.scenes["Main_Menu"] = MainMenu;
		Engine.scenes["Game"] = Game;
	}

	/// <summary>
	/// Each menu button gets its script beside it, and the click runs that script's method.
	/// </summary>
	static void MainMenu()
	{
		Button<Sound>("Mute", s => s.Togg);
		Button<Quit>("Quit", q => q.QuitM);
		Button<Reset>("Reset", r => r.Clicked);
	}

	/// <summary>
	/// Every prefab is built before the scripts whose fields point at it. Engine.objects keeps the
	/// order of creation, and Frame starts and updates behaviours in that order, so
	/// GameController's Start and Update run before Player's in each frame.
	/// </summary>
	static void Game()
	{
		// Prefabs: shots, enemies, pickups and the boss.
		var laser = Prefab("PlayerLaser", "PlayerLaser", 0.5f, 0.2f);
		laser.AddComponent<PlayerLaser>().speed = 12;
		var apoc2 = Prefab("Apoc2", "Apoc2", 1, 10);
		apoc2.AddComponent<PlayerLaser>().speed = 6;
		var rocket = Prefab("PlayerRocket", "PlayerRocket", 0.6f, 0.3f);
		var pr = rocket.AddComponent<PlayerRocket>();
		// Explosion returns the root at index 0 and its five Sparks children at 1 to 5, so each
		// script gets its own explosion set.
		var e = Explosion();
		pr.speed = 8; pr.PRock = e[0]; pr.child1 = e[1]; pr.child2 = e[2]; pr.child3 = e[3]; pr.child4 = e[4]; pr.child5 = e[5];
		var enemyLaser = Prefab("Laser_Red", "EnemyLaser", 0.5f, 0.2f);
		enemyLaser.AddComponent<Laser_Red>().speed = 8;
		var enemyRocket = Prefab("Rocket", "Rocket", 0.6f, 0.3f);
		var er = enemyRocket.AddComponent<Rocket>();
		e = Explosion();
		er.speed = 6; er.BRock = e[0]; er.child1 = e[1]; er.child2 = e[2]; er.child3 = e[3]; er.child4 = e[4]; er.child5 = e[5];
		var sat = Prefab("Satellite", "Sattelite", 1, 1);
		var st = sat.AddComponent<Sat>();
		e = Explosion();
		st.speed = 2; st.MinTumble = -30; st.MaxTumble = 30; st.Explosion = e[0]; st.child = e[1]; st.child2 = e[2]; st.child3 = e[3]; st.child4 = e[4]; st.child5 = e[5];
		var red = Prefab("EnemyRed", "EnemyRed", 1, 0.8f);
		var rd = red.AddComponent<EnemyRed>();
		rd.speed = 3; rd.Explosion = Explosion()[0];
		// Orange and blue ships share the EnemyRed tag with the red one, so a tag check cannot
		// tell the three kinds apart.
		var orange = Prefab("Enemy_Orange", "EnemyRed", 1, 0.8f);
		var og = orange.AddComponent<Enemy_Orange>();
		og.speed = 4; og.Explosion = Explosion()[0];
		var blue = Prefab("EnemyBlue", "EnemyRed", 1, 0.8f);
		var bl = blue.AddComponent<EnemyBlue>();
		bl.speed = 2.5f; bl.Explosion = Explosion()[0];
		var asteroid = Prefab("Asteroid", "Asteroids", 1, 1);
		var ast = asteroid.AddComponent<Asteroids>();
		ast.speed = 2; ast.MinTumble = -60; ast.MaxTumble = 60; ast.Explosion = Explosion()[0];
		var shield = Prefab("Shield", "Shield", 0.8f, 0.8f);
		var sp = shield.AddComponent<Shield_PowerUP>();
		sp.speed = 2; sp.minTum = -20; sp.MaxTum = 20;
		var invisibility = Prefab("Invisibility", "Invisibility", 0.8f, 0.8f);
		invisibility.AddComponent<Invisibility>().speed = 2;
		var refill = Prefab("NucRefil", "NucRefil", 0.8f, 0.8f);
		refill.AddComponent<NucRefil>().speed = 2;
		var apoc = Prefab("Apoc", "Apoc", 0.8f, 0.8f);
		// The Apoc pickup uses the same Shield_PowerUP script and tumble range as the shield; only
		// its name and tag differ.
		var ap = apoc.AddComponent<Shield_PowerUP>();
		ap.speed = 2; ap.minTum = -20; ap.MaxTum = 20;
		var bossObj = Prefab("Boss", "Boss", 2, 2);
		bossObj.AddComponent<AudioSource>();
		var bs = bossObj.AddComponent<boss>();
		e = Explosion();
		// The boss gets the enemy laser and enemy rocket prefabs, and the same y range of -4 to 4
		// as the player's boundary.
		bs.BossLaser = enemyLaser; bs.BossLaser2 = enemyRocket; bs.bound = new Bound { yMin = -4, yMax = 4 };
		bs.Explosion = e[0]; bs.child = e[1]; bs.child2 = e[2]; bs.child3 = e[3]; bs.child4 = e[4]; bs.child5 = e[5];
		// Child offsets from the prefab at (0, 0), and Instantiate keeps local offsets, so a boss
		// placed at (9, 0) has one at (8, 0.5) and two at (8, -0.5).
		bs.one = Child("one", bossObj, -1, 0.5f).transform;
		bs.two = Child("two", bossObj, -1, -0.5f).transform;

		// The scene: background, play area, the boss's redirects, then GameController before Player.
		var bg = new GameObject("Background").AddComponent<NewBehaviourScript>();
		bg.scrollSpeed = 0.25f; bg.tileSizeZ = 16;
		// The boundary box reaches x from -10 to 10 and y from -6 to 6, past the visible world of
		// about 8.3 by 5.
		Place(new GameObject("Boundary"), 0, 0, "Boundary", 20, 12).AddComponent<DestroyByBoundary>();
		// These boxes carry no rigidbody; Engine.Physics still sends them trigger messages.
		// Redirect0 is a vertical strip at x 5, and the other two are horizontal strips at y 4 and
		// y -4, running from x 4 to 10.
		Place(new GameObject("Redirect0"), 5, 0, "Redirect0", 0.2f, 10);
		Place(new GameObject("Redirect"), 7, 4, "Redirect", 6, 0.2f);
		Place(new GameObject("Redirect2"), 7, -4, "Redirect2", 6, 0.2f);
		var gc = new GameObject("GameController").AddComponent<GameController>();
		// An x of 9 lies just past the right edge of the screen at 8.3, and a y of 4 keeps spawns
		// within the player's boundary.
		gc.spawnValues = new Vector2(9, 4);
		// The satellite and blue prefabs reach GameController only through these wave groups, and
		// the boss through its own group; red, orange, the asteroid and the pickups go in the
		// arrays below.
		gc.Sattelite = new Sattelite2 { StartWait = 2, SpawnWait = 1.5f, WaveWait = 4, Count = 3, SatObj = sat };
		gc.EnemyRed = new EnemyRed2 { StartWait2 = 6, SpawnWait2 = 2, WaveWait2 = 6, Count2 = 3 };
		gc.Asteroids = new Asteroids2 { StartWait5 = 10, SpawnWait5 = 1.5f, WaveWait5 = 8, Count5 = 3 };
		gc.Shield = new Shield2 { StartWait6 = 15, SpawnWait6 = 6, WaveWait6 = 20, Count6 = 2 };
		gc.Alien = new Alien2 { StartWait7 = 25, SpawnWait7 = 3, WaveWait7 = 15, Count7 = 2, AlienObj = blue };
		gc.Boss = new Boss2 { StartWait7 = 60, SpawnWait7 = 120, WaveWait7 = 120, Count7 = 1, BossObj = bossObj };
		gc.ships = new[] { red, orange };
		gc.hazards = new[] { asteroid };
		gc.bonuses = new[] { shield, invisibility, refill, apoc };

		// The player starts at (-6, 0) on the left of the screen with a box of 1 x 0.8.
		var player = Place(new GameObject("Player"), -6, 0, "Player", 1, 0.8f);
		player.AddComponent<Renderer>();
		player.AddComponent<AudioSource>();
		var p = player.AddComponent<Player>();
		p.FireRate = 0.25f; p.speed = 10; p.boundary = new Boundary { yMin = -4, yMax = 4 };
		p.PlayerLaser = laser; p.Rocket = rocket; p.Apoc2 = apoc2; p.PlayerExplosion = Explosion()[0];
		// ShotSpawn sits 0.8 ahead of the ship at (-5.2, 0) and, as a child, moves with it.
		p.ShotSpawn = Child("ShotSpawn", player, 0.8f, 0).transform;
		p.Circle = Child("Circle", player, 0, 0);
		// MovementZone is a top-level object, not a child of the player.
		p.Touch = new GameObject("MovementZone").AddComponent<MovementZone>();
		p.Health1 = new GameObject("Health1");
		p.Health2 = new GameObject("Health2");
		p.Health3 = new GameObject("Health3");
		// The boss bar is a Slider with a BossBarFill child that holds the Image.
		p.HealthBARSL = new GameObject("BossBar").AddComponent<Slider>();
		p.SLCH = Child("BossBarFill", p.HealthBARSL.gameObject, 0, 0).AddComponent<Image>();
		p.AOf = new GameObject("BossDown");
		p.AOf.AddComponent<Text>().text = "Boss destroyed!";
		// BossDown starts inactive, so Show leaves out its text until the game activates it.
		p.AOf.SetActive(false);
		p.Howto = new GameObject("HowTo");
		// Show reports the how-to panel for as long as Find can see this object.
		p.Howto.AddComponent<Maybe>();
		p.Cont = gc;
		p.Cont2 = new GameObject("Controller2").AddComponent<Controller2>();
		// A disabled behaviour is never started or updated by Engine.Frame, so Controller2 ignores
		// the Player flags until it is enabled.
		p.Cont2.enabled = false;
		// Controller2 picks from all three ship kinds, where GameController's ships array has only
		// red and orange.
		p.Cont2.ships = new[] { red, orange, blue };
		p.Cont2.spawnValues = gc.spawnValues;
		p.Cont2.SpawnWait = 1.5f;
		p.Nucbutton = Button<RocketsButton>("Rockets", r => r.Clickit);
		var rb = p.Nucbutton.GetComponent<RocketsButton>();
		p.Nucbutton.gameObject.AddComponent<AudioSource>();
		rb.rocket = rocket; rb.Shotspawn = p.ShotSpawn; rb.rockets = p.Nucbutton;
		p.ApocFire = new GameObject("ApocFire").AddComponent<Button>();
		// The listener is bound to this Player instance, so a click runs FireApoc on it.
		p.ApocFire.onClick = p.FireApoc;
		// While not interactable, Engine.Click ignores ApocFire and Show leaves it out of the
		// button list.
		p.ApocFire.interactable = false;
		Button<Sound>("Mute", s => s.Togg);

		var sv = new GameObject("SharedValues").AddComponent<SharedValues>();
		sv.GUIScore = Text("Score", null);
		sv.Rocke = Text("RocketCount", null);
		sv.ScoreAddition = Text("Popup", null);
		sv.Menu = new GameObject("Menu");
		sv.gameover = Text("GameOver", sv.Menu);
		sv.ScoreT = Text("ScoreTitle", sv.Menu);
		sv.Scorer = Text("FinalScore", sv.Menu);
		sv.HighScoreT = Text("HighscoreTitle", sv.Menu);
		sv.HighScore = Text("Highscore", sv.Menu);
		// Deactivating Menu also hides its five texts, because activeInHierarchy follows the
		// parent chain.
		sv.Menu.SetActive(false);
		// Try is not under Menu, so it is hidden by its own flag.
		sv.Try = Button<Restart>("Try", r => r.RestartG).gameObject;
		sv.Try.SetActive(false);
		sv.BackMenu = new GameObject("BackMenu");
		// BackMenu's button has no listener, so Engine.Click does nothing for it even when it is
		// shown.
		sv.BackMenu.AddComponent<Button>();
		sv.BackMenu.SetActive(false);
		sv.ApocFire = p.ApocFire;
		sv.Nuc = p.Nucbutton;
	}

	// A button whose click runs a method of the script beside it.
	static Button Button<T>(string name, Func<T, Action> click) where T : Component, new()
	{
		var go = new GameObject(name);
		var b = go.AddComponent<Button>();
		b.onClick = click(go.AddComponent<T>());
		return b;
	}

	static Text Text(string name, GameObject parent)
	{
		var go = new GameObject(name);
		// A null parent leaves the text at the top level.
		go.transform.parent = parent == null ? null : parent.transform;
		return go.AddComponent<Text>();
	}

	/// <summary>
	/// The world position is set before parenting, and the parent setter keeps that world position.
	/// With the player at (-6, 0) and an offset of (0.8, 0), ShotSpawn lands at (-5.2, 0), and its
	/// local offset stays (0.8, 0).
	/// </summary>
	static GameObject Child(string name, GameObject parent, float x, float y)
	{
		var go = new GameObject(name);
		go.transform.position = parent.transform.position + new Vector3(x, y, 0);
		go.transform.parent = parent.transform;
		return go;
	}

	// Puts the object at (x, y) with a tag and a box trigger of w x h.
	static GameObject Place(GameObject go, float x, float y, string tag, float w, float h)
	{
		go.transform.position = new Vector3(x, y, 0);
		go.tag = tag;
		go.AddComponent<Collider2D>().size = new Vector2(w, h);
		return go;
	}

	// A prefab that moves by its rigidbody and meets others through a box trigger.
	static GameObject Prefab(string name, string tag, float w, float h)
	{
		var go = Place(new GameObject(name) { prefab = true }, 0, 0, tag, w, h);
		go.AddComponent<Rigidbody2D>();
		return go;
	}

	// An explosion prefab with its five children, each with particles; it goes after 5 s.
	static GameObject[] Explosion()
	{
		var e = new GameObject[6];
		e[0] = new GameObject("Explosion") { prefab = true };
		e[0].AddComponent<DestroyExplosion>();
		for (int i = 0; i < 6; i++)
		{
			if (i > 0) e[i] = Child("Sparks" + i, e[0], 0, 0);
			e[i].AddComponent<ParticleSystem>();
		}
		return e;
	}
}
