// The host's part of the game, which the Unity engine would do: it builds, on the engine stand-in, the
// scenes that one play-through loads (scene data: names, tags, tweens, fields and blank placeholder art),
// plays them with scripted input, and prints what a player would see. All the game logic is the scripts'.
using System;
using UnityEngine;

public static class PlayThrough
{
	public static void Main()
	{
		// The builders must be registered first, because Engine.Load looks the name up in
		// Engine.scenes at once and would find no "title" scene otherwise.
		Scenes();
		Engine.Load("title");
		// Each Play runs seconds / 0.02 frames, about 25 here, and after every frame it checks for
		// a scene change and for loading-screen text.
		Play(0.5f);
		// Input is set between runs of frames, so only the frames of the next Play can see it.
		Input.PressButton("Submit");
		Play(1.5f);
		// Reads the text meshes of each save slot on the menu, such as "p2PaperClipsTotalGUI" for
		// slot 2.
		foreach (int slot in new[] { 1, 2, 3 })
			Show("slot " + slot + ": " + Text("p" + slot + "PaperClipsTotalGUI") + " clips, " + Text("p" + slot + "ButtonTotalGUI") + " buttons, " + Text("p" + slot + "PercentGUI"));
		Play(3.5f);
		Show("cursor on " + GameObject.Find("cursor").GetComponent<startScreenSelect>().methodToCall);
		Input.PressButton("Submit");
		Play(5);
		Show("at the level button: " + Text("levelName").Replace("\n", " /"));
		Input.PressButton("buttY");
		Play(5);
		GameObject dude = GameObject.Find("dude");
		// The pickups are sent straight to the player's scripts as messages instead of being
		// collided with.
		dude.SendMessage("Candy");
		dude.SendMessage("Present");
		Hud();
		// Health starts at 3, as set in Player(). The third pip's renderer then shows whether the
		// HUD followed the hit.
		dude.BroadcastMessage("ApplyDamage", 1);
		Show("hit: health " + dude.GetComponent<scoreKeeper>().health + ", third pip shown: " + Find("health3").GetComponent<Renderer>().enabled);
		Play(1);
		dude.SendMessage("beatLevelScoreKeeper");
		// The long run lets the end-of-level sequence play through before its totals are read.
		Play(11);
		Show("level complete: clips " + Text("ClipCompleteGUI") + ", candies " + Text("buttonsENDGUI") + ", button " + Text("GoldButtonTotalGUI") + ", score " + Text("finalScoreGUI"));
		foreach (string key in new[] { "totalClips", "clipsLevel101", "pointscore101", "lives" })
			Show("saved player1" + key + " = " + PlayerPrefs.GetInt("player1" + key));
		Show("saved player1justBeat = " + PlayerPrefs.GetString("player1justBeat"));
	}

	/// <summary>
	/// Holds the last loading-screen text seen, so Play prints a line only when that text changes.
	/// </summary>
	static string loading = "";

	static void Play(float seconds)
	{
		for (int frame = 0; frame < seconds / Engine.frameTime; frame++)
		{
			string scene = Application.loadedLevelName;
			Engine.Frame();
			if (Application.loadedLevelName != scene) Show("scene loaded: " + Application.loadedLevelName);
			// The loading object tests false when no such object exists, so outside the loading
			// scene this reads as empty.
			string shown = Find("loadingstuff") ? Text("levelNameGUI") : "";
			// Empty text is stored but not printed, so the same level name shown again after a gap
			// prints again.
			if (shown != loading && shown != "") Show("loading screen: " + shown);
			loading = shown;
		}
	}

	static void Hud()
	{
		Show("HUD: lives " + Text("livesGUI") + ", clips " + Text("PaperClipsTotalGUI") + ", candies " + Text("orbsGUI") + ", score " + Text("scoreGUI"));
	}

	static void Show(string line)
	{
		Console.WriteLine("== " + line);
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	static string Text(string name)
	{
		return Find(name).GetComponent<TextMesh>().text;
	}

	// The scenes of the play-through, by name.
	public static void Scenes()
	{
		// Fill gives each unset engine-typed field of the title script a placeholder that carries
		// the "fade" tween.
		Engine.scenes["title"] = () => Engine.Fill(new GameObject("title").AddComponent<titleScript>(), "fade");
		Engine.scenes["level100"] = () =>
		{
			var menu = new GameObject("startScreen").AddComponent<startScreenMenu>();
			menu.deleteScript = menu.gameObject.AddComponent<deleteProfile>();
			menu.totalEverything = 200;
			// All four tween names go on every placeholder this Fill makes, not one name per
			// field.
			Engine.Fill(menu, "menuHalfFade", "meneOut", "toStart", "startSaveMenu");
			Engine.Placeholder("uiUp");
			Engine.Placeholder("uiDown");
			var cursor = new GameObject("cursor").AddComponent<startScreenSelect>();
			// The slot order matches the method order: index 0, "slot1", goes with "player1".
			cursor.selectedObject = new[] { Engine.Placeholder("slot1"), Engine.Placeholder("slot2"), Engine.Placeholder("slot3") };
			cursor.method = new[] { "player1", "player2", "player3" };
			cursor.objectWithScript = menu.gameObject;
		};
		Engine.scenes["levelLoad"] = () =>
		{
			new GameObject("levelControl").AddComponent<levelControl>();
			var loader = new GameObject("loadingstuff").AddComponent<loadingScript>();
			Engine.Fill(loader, "move");
			// With the parts parented under the loader, SetActive or Destroy on the loader reaches
			// them too, because Engine walks each object's children.
			foreach (GameObject part in new[] { loader.guy, loader.textThing, loader.loaderthing, loader.lightObject, loader.imageArt, loader.levelNameGUI.gameObject })
				part.transform.parent = loader.transform;
			// Fills the array with 33 blank textures, named "loading art 0" to "loading art 32".
			loader.textures = new Texture[33];
			for (int art = 0; art < loader.textures.Length; art++) loader.textures[art] = new Texture { name = "loading art " + art };
		};
		Engine.scenes["controls"] = () => new GameObject("levelControl").AddComponent<levelControl>();
		Engine.scenes["overWorld"] = () =>
		{
			Player();
			Engine.Placeholder("clipTotal");
			Engine.Placeholder("levelBar", "moveOn", "moveOff");
			Engine.Placeholder("levelName");
			var button = Engine.Placeholder("level101Button").AddComponent<overWorldButton>();
			// One collider of a pair must be a trigger for Engine to report an overlap with the
			// player's non-trigger CharacterController.
			button.gameObject.AddComponent<Collider>().isTrigger = true;
			Engine.Fill(button, "fadeIn");
			button.gotoLevel = "101";
			button.levelName = "Paper Hills";
		};
		Engine.scenes["level101"] = () => Player();
	}

	// What a level scene holds for its player: the ground, "spawnPoint", the follow camera "cam2", the
	// in-game buttons "MenubuttonScrips", the fader and the player "dude" with its HUD.
	public static scoreKeeper Player()
	{
		var ground = new GameObject("ground").AddComponent<Collider>();
		// The ground spans x from -200 to 200, and its top sits at y -0.5. A unit-size player
		// centred at y 0 has its bottom at -0.5, which Move counts as standing on it.
		ground.size = new Vector3(400, 1, 10);
		ground.transform.position = new Vector3(0, -1, 0);
		new GameObject("spawnPoint").transform.position = new Vector3(-20, 0, 0);
		var buttons = new GameObject("MenubuttonScrips").AddComponent<ezButtonsInGame>();
		Engine.Fill(buttons);
		// The pause menu starts hidden; ezButtonsInGame.pause shows it.
		buttons.pauseMenuObject.SetActive(false);
		var dude = Engine.Placeholder("dude", "death", "death2");
		dude.tag = "Player";
		dude.AddComponent<CharacterController>();
		var score = dude.AddComponent<scoreKeeper>();
		score.Controller = dude.AddComponent<PlatformController>();
		score.cam2 = Engine.Placeholder("cam2", "Shake");
		score.cam2.AddComponent<cameraWithYoffset>();
		// FadeLogic changes the alpha of this placeholder's Renderer material, and Placeholder
		// supplies that Renderer.
		score.fader = Engine.Placeholder("fader", "menuHalfFade");
		score.fader.AddComponent<FadeLogic>();
		score.GameButtonsMenu = buttons;
		score.health = 3;
		score.takeDamage = true;
		// Fill comes last because it skips fields already set above and any MonoBehaviour-typed
		// field, so only the remaining fields get placeholders.
		Engine.Fill(score, "popIt", "popBack", "moveIn", "moveOut", "vdayHud");
		return score;
	}
}
