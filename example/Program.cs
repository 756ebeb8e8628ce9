/*
 * The start: the engine host's part. Loads Logo, reads one command a line from standard input,
 * plays it, and prints what the screen shows. Quit, or the end of input, ends it.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Common;

static class Program
{
	const string Usage = "commands: wait SECONDS | touch X Y [X2 Y2] (screen pixels, 800 x 480) | lift | fire | release | ctrl | tap | click Rockets|ApocFire|Try|Mute|Quit|Reset | load Logo|Music|Main_Menu|Game";

	static void Main()
	{
		// Scenes must be registered before the first Load, because Load calls the builder stored
		// in Engine.scenes under that name and the lookup throws for a missing name.
		Scenes.Register();
		Engine.Load("Logo");
		Show();
		string line;
		// Application.quitting is tested before each read, so a Quit button clicked by the last
		// command ends the loop without waiting for more input.
		while (!Application.quitting && (line = Console.ReadLine()) != null)
			if (Play(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))) Show();
			else Console.WriteLine(Usage);
		PlayerPrefs.Save();	// as Unity does when the application ends
	}

	// Does what a player does, then lets one frame pass (or as many as the wait asks for).
	static bool Play(string[] a)
	{
		// Every word after the command is parsed as an invariant-culture float, and a word that
		// does not parse becomes NaN for the checks below to reject: "touch 10 abc" gives [10,
		// NaN] and fails n.Any(float.IsNaN).
		var n = a.Skip(1).Select(s => { float f; return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : float.NaN; }).ToArray();
		var player = Engine.Find("Player");
		switch (a.Length == 0 ? "" : a[0])
		{
			case "wait":
				// The negated test also rejects NaN, since NaN >= 0 is false. A wait returns here,
				// so Run's frames are the only ones: "wait 1" runs 50 frames of 0.02 s and no
				// extra frame follows.
				if (n.Length != 1 || !(n[0] >= 0)) return false;
				Engine.Run(n[0]);
				return true;
			case "touch":
				if ((n.Length != 2 && n.Length != 4) || n.Any(float.IsNaN)) return false;
				Engine.touches.Clear();
				for (int i = 0; i < n.Length; i += 2) Engine.touches.Add(new Vector2(n[i], n[i + 1]));
				break;
			case "lift": Engine.touches.Clear(); break;
			case "fire": if (player != null) player.GetComponent<Player>().set2(); break;
			case "release": if (player != null) player.GetComponent<Player>().sett2(); break;
			case "ctrl": Engine.key = KeyCode.LeftControl; break;
			case "tap": Engine.mouse = true; break;
			case "click":
				// Find only sees active objects, so a hidden button and an unknown name both give
				// null and print the usage line.
				var b = a.Length == 2 && Engine.Find(a[1]) != null ? Engine.Find(a[1]).GetComponent<Button>() : null;
				if (b == null) return false;
				Engine.Click(b);
				break;
			case "load":
				if (a.Length != 2 || !Engine.scenes.ContainsKey(a[1])) return false;
				Engine.Load(a[1]);
				break;
			default: return false;
		}
		// Load clears Engine.objects and builds new ones, so a different first object after the
		// frame means the frame loaded a scene.
		var first = Engine.objects.FirstOrDefault();
		Engine.Frame();
		// ctrl and tap hold for this one frame only, while touches stay down until lift or the
		// next touch command.
		Engine.key = KeyCode.None;
		Engine.mouse = false;
		if (Engine.objects.FirstOrDefault() != first) Engine.Frame();	// a scene loaded by that frame starts before it shows
		return true;
	}

	static void Show()
	{
		var shown = Engine.objects.Where(o => o.activeInHierarchy).ToList();
		// Only texts on shown objects with a non-empty string print, each as its object's name and
		// then the quoted text.
		var texts = shown.Select(o => o.GetComponent<Text>()).Where(t => t != null && t.text != "").Select(t => t.gameObject.name + " \"" + t.text + "\"");
		Console.WriteLine("[" + Application.loadedLevelName + " " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s] " + string.Join(", ", texts));
		var info = "  banner " + (StandInClient.BannerVisible ? "shown" : StandInClient.BannersCreated > 0 ? "hidden" : "none") + ", interstitials shown " + StandInClient.InterstitialsShown;
		var player = Engine.Find("Player");
		if (player != null) info += ", ship at y " + player.transform.position.y.ToString("0.00", CultureInfo.InvariantCulture);
		// Lives are the shown objects whose names start with Health, so deactivating one of
		// Health1 to Health3 lowers the count.
		if (Application.loadedLevelName == "Game") info += ", lives " + shown.Count(o => o.name.StartsWith("Health"));
		var bar = Engine.Find("BossBar");
		if (bar != null) info += ", boss bar " + bar.GetComponent<Slider>().value.ToString("0.00", CultureInfo.InvariantCulture);
		if (Engine.Find("HowTo") != null) info += ", how-to panel shown (tap)";
		// Lists buttons that are shown and interactable, two of the checks Engine.Click makes
		// before calling a listener.
		var buttons = shown.Where(o => o.GetComponent<Button>() != null && o.GetComponent<Button>().interactable).Select(o => o.name);
		Console.WriteLine(info + ", buttons: " + string.Join(" ", buttons));
	}
}
