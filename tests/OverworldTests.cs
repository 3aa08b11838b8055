/*
 * Exercises the overworld map. Overworld saves a player1 profile with a clip total and level 102's
 * clips and score, then loads level101 with the HUD objects, a pause menu of three pages and an
 * overWorldButton for level 102 that needs 12 clips. Enter moves the player onto that button. The
 * button and menu fields are set inside the load callback and shared by the tests that follow.
 * Tests read the button's labels, art and lights, press pad buttons, and check the resulting
 * PlayerPrefs, time scale and loaded scene.
 */
using InControl;
using UnityEngine;
using Xunit;

public class OverworldTests : Level
{
	overWorldButton button;
	OverworldMenu menu;

	/// <summary>
	/// clips is the saved total compared against paperClipsRequired 12, so 11 keeps the button
	/// locked and 12 opens it.
	/// </summary>
	void Overworld(int clips)
	{
		PlayerPrefs.SetString("player", "player1");
		PlayerPrefs.SetInt("overworld", 1);
		PlayerPrefs.SetInt("player1totalClips", clips);
		PlayerPrefs.SetInt("player1clipsLevel102", 2);
		PlayerPrefs.SetInt("player1pointscore102", 3100);
		Scenes("levelLoad");
		LoadLevel(() =>
		{
			Engine.Placeholder("clipTotal");
			// levelBar's position is where the enter button is moved on entry, checked later as
			// (4, 9, 0).
			Engine.Placeholder("levelBar", "moveOn", "moveOff").transform.position = new Vector3(4, 9, 0);
			Engine.Placeholder("levelName");
			Engine.Placeholder("Fader").AddComponent<FadeLogic>();
			Engine.Placeholder("hudPARENT", "moveOut");
			Engine.Placeholder("warpSound");
			menu = Engine.Placeholder("UI_OverWorldMenu").AddComponent<OverworldMenu>();
			menu.pages = new[] { Engine.Placeholder("world1"), Engine.Placeholder("world2"), Engine.Placeholder("world3") };
			// The menu starts inactive and is set as the pause menu object, so pausing acts on it.
			menu.gameObject.SetActive(false);
			score.GameButtonsMenu.pauseMenuObject = menu.gameObject;
			button = Engine.Placeholder("button102").AddComponent<overWorldButton>();
			button.transform.position = new Vector3(40, 0, 0);
			button.gameObject.AddComponent<Collider>().isTrigger = true;
			Engine.Fill(button, "fadeIn");
			(button.gotoLevel, button.levelName, button.paperClipsRequired, button.cutscene, button.currentWorld) = ("102", "Paper Hills", 12, 1, 2);
			button.lights = new[] { Engine.Placeholder("light") };
			button.lockedDisable = new[] { Engine.Placeholder("lock") };
			// enterButton starts hidden so that entry can be seen showing it.
			button.enterButton.SetActive(false);
		});
		Engine.Frame();
	}

	void Enter()
	{
		// Putting the player on the button and running one frame makes the player enter its
		// trigger.
		dude.transform.position = button.transform.position;
		Engine.Frame();
	}

	[Fact]
	public void LockedLevelShowsItsRequirementAndSavesNothing()
	{
		Overworld(11);
		// With 11 of 12 clips the total reads "x 11" and the button shows "x12" and "Locked", with
		// locked art, lights off and an alpha of 0.3.
		Assert.Equal(("x 11", "x12", "Locked"), (GameObject.Find("clipTotal").GetComponent<TextMesh>().text, button.clipsNeededGUI.text, button.scoreGUI.text));
		Assert.Equal("lockedArt", button.GetComponent<Renderer>().material.mainTexture.name);
		Assert.False(button.lightsAll.activeSelf);
		Assert.True(button.lockedDisable[0].activeSelf);
		Assert.Equal(0.3f, button.button.GetComponent<Renderer>().material.color.a, 3);
		Enter();
		Assert.Equal("Locked: \n12 paper clips required!", GameObject.Find("levelName").GetComponent<TextMesh>().text);
		Assert.True(button.lights[0].activeSelf && Played("levelBar.moveOn"));
		// Entering a locked level shows the requirement and lights up, but saves no gotoLevel, and
		// Y leaves the scene at level101.
		Assert.Equal("", PlayerPrefs.GetString("gotoLevel"));
		Press("buttY");
		Engine.Frame();
		Assert.Equal("level101", Application.loadedLevelName);
	}

	[Fact]
	public void AtExactlyTheRequiredClipsTheLevelOpensAndYLoadsIt()
	{
		Overworld(12);
		// At exactly 12 clips no requirement text shows, the saved score 3100 appears and the lock
		// object is hidden.
		Assert.Equal(("", "3100"), (button.clipsNeededGUI.text, button.scoreGUI.text));
		Assert.False(button.lockedDisable[0].activeSelf);
		Assert.Equal("paperclips02", button.paperClipsArt.GetComponent<Renderer>().material.mainTexture.name);
		Enter();
		// Entry alone saves the level id, the cutscene, world 2 and the level name, before any
		// button is pressed.
		Assert.Equal(("102", 1, 2, "Paper Hills"), (PlayerPrefs.GetString("gotoLevel"), PlayerPrefs.GetInt("cutscene"), PlayerPrefs.GetInt("player1currentWorld"), PlayerPrefs.GetString("onLevelName")));
		Assert.Equal("Paper Hills\n Touch Here to Enter!", GameObject.Find("levelName").GetComponent<TextMesh>().text);
		Assert.True(button.canLoad && button.enterButton.activeSelf);
		Assert.Equal(new Vector3(4, 9, 0), button.enterButton.transform.position);
		// Leaving the trigger clears canLoad, hides the enter button and the light, blanks the
		// name and plays moveOff.
		dude.transform.position = Vector3.zero;
		Engine.Frame();
		Assert.False(button.canLoad || button.enterButton.activeSelf || button.lights[0].activeSelf);
		Assert.Equal("", GameObject.Find("levelName").GetComponent<TextMesh>().text);
		Assert.True(Played("levelBar.moveOff"));
		Enter();
		// Action4 inside the trigger loads levelLoad and sets the overworld flag to 0.
		InputManager.ActiveDevice.Action4.Press();
		Engine.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("overworld"));
		Assert.Equal("levelLoad", Application.loadedLevelName);
	}

	[Fact]
	public void WithAnAdManagerTheLevelLoadsWhenTheAdIsOverUnlessAdsAreRemoved()
	{
		Overworld(12);
		// A plain adManager object with no script keeps loadGameLevel on level101 until the saved
		// flag checked next is 1. After that the level loads.
		Engine.Placeholder("adManager");
		Enter();
		button.loadGameLevel();
		Engine.Frame();
		Assert.Equal("level101", Application.loadedLevelName);
		PlayerPrefs.SetInt("rMvDsWnD", 1);
		button.loadGameLevel();
		Engine.Frame();
		Assert.Equal("levelLoad", Application.loadedLevelName);
	}

	[Fact]
	public void TheAdStandInCallsFinishedAdBack()
	{
		Overworld(12);
		// With the adManager script attached, loadGameLevel reaches levelLoad in one frame and the
		// saved flag stays 0.
		Engine.Placeholder("adManager").AddComponent<adManager>();
		Enter();
		button.loadGameLevel();
		Engine.Frame();
		Assert.Equal("levelLoad", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("rMvDsWnD"));
	}

	[Fact]
	public void JustBeatenLevelPlaysItsClipEffectAfterTwoSeconds()
	{
		// justBeat names 102, so the clip art starts with no texture. After 2 s it has
		// paperclips02, its particles play and fadeIn has run.
		PlayerPrefs.SetString("player1justBeat", "102");
		Overworld(12);
		Assert.Null(button.paperClipsArt.GetComponent<Renderer>().material.mainTexture);
		Engine.Run(2);
		Assert.True(button.particleClips.isPlaying && Played("paperClipsArt.fadeIn"));
		Assert.Equal("paperclips02", button.paperClipsArt.GetComponent<Renderer>().material.mainTexture.name);
	}

	[Fact]
	public void AnUnlockedWorldWarpsOnlyFromThePausedMenu()
	{
		// With no clips, world 2 starts locked, seen in the hidden unlockedArt.
		Overworld(0);
		var warp = Engine.Placeholder("warp2").AddComponent<worldWarpButton>();
		Engine.Fill(warp);
		(warp.world, warp.OWmenu) = (2, menu);
		warp.warpLocation.transform.position = new Vector3(90, 0, 0);
		var plate = Engine.Placeholder("plate");
		plate.tag = "nameplates";
		Engine.Frame();
		Assert.False(warp.unlockedArt.activeSelf);
		// The gate at the player's spot saves worldUnlocked2 and enables the warp within two
		// frames.
		var gate = Trigger<unlockWorld>("gate");
		gate.world = 2;
		gate.gamePadScript = warp;
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("player1worldUnlocked2"));
		Assert.True(warp.canWarp && warp.unlockedArt.activeSelf);

		// makeWarp outside the pause menu leaves the player free to move.
		warp.makeWarp();
		Engine.Frame();
		Assert.False(player.noMoving);
		score.GameButtonsMenu.pause();
		Assert.True(menu.paused);
		Assert.Equal(0, Time.timeScale);
		// zpos 3 is set before the press. Action3 on the first page does nothing. After
		// remoteSet(2), Action3 freezes the player, closes and unpauses the menu, restores
		// timeScale 1, plays moveOut and sets the fader's alpha to 1.
		player.zpos = 3;
		InputManager.ActiveDevice.Action3.Press();
		Engine.Frame();
		Assert.True(menu.paused && !player.noMoving);
		menu.remoteSet(2);
		InputManager.ActiveDevice.Action3.Press();
		Engine.Frame();
		Assert.True(player.noMoving);
		Assert.False(menu.paused || menu.gameObject.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Played("hudPARENT.moveOut"));
		Assert.Equal(1, GameObject.Find("Fader").GetComponent<Renderer>().material.color.a);
		Engine.Frame();
		// The next frame removes the tagged nameplate. By 0.5 s the player is at x 90 with z reset
		// to 0, holds power-up 1 and is free to move, and by 1 s the fader is back at alpha 0.
		Assert.False(plate);
		Engine.Run(0.5f);
		Assert.Equal((90, 0), (dude.transform.position.x, dude.transform.position.z));
		Assert.Equal(1, player.powerUpType);
		Assert.False(player.noMoving);
		Engine.Run(0.5f);
		Assert.Equal(0, GameObject.Find("Fader").GetComponent<Renderer>().material.color.a);
	}

	[Fact]
	public void WarpButtonMovesThePlayerToItsSpot()
	{
		Overworld(0);
		var spot = Engine.Placeholder("cave");
		spot.transform.position = new Vector3(-70, 0, 0);
		var warp = Trigger<overworldWarpButton>("caveWarp");
		warp.locName = "cave";
		// Away moves the warp off the player, so the first Y press happens outside it and does
		// nothing. Putting it back and running a frame enters it, and then Y freezes the player,
		// plays warpSound and within 0.5 s leaves the player at x -70.
		Away(warp);
		Press("buttY");
		Assert.False(player.noMoving);
		warp.transform.position = dude.transform.position;
		Engine.Frame();
		Press("buttY");
		Assert.True(player.noMoving && GameObject.Find("warpSound").GetComponent<AudioSource>().isPlaying);
		Engine.Run(0.5f);
		Assert.Equal(-70, dude.transform.position.x);
		Assert.False(player.noMoving);
	}

	[Fact]
	public void WorldNamesSwapThePlateAndTheMenuPageAndLinksStepIt()
	{
		Overworld(0);
		var names = Trigger<worldNames>("names");
		Engine.Fill(names);
		(names.newState, names.menuScript) = (3, menu);
		var oldPlate = Engine.Placeholder("oldPlate");
		oldPlate.tag = "nameplates";
		Engine.Frame();
		Engine.Frame();
		Assert.False(oldPlate);
		Assert.True(menu.pages[2].activeSelf && !menu.pages[0].activeSelf);
		Engine.Run(2);
		Assert.NotNull(GameObject.Find("namePlate(Clone)"));

		menu.gameObject.SetActive(true);
		var link = Add<overWorldLink>("link");
		// After callUp the state is 3. Two callDowns give 1 and show page 0, and a further
		// callDown keeps it at 1.
		link.callUp();
		Assert.Equal(3, menu.state);
		link.callDown();
		link.callDown();
		Assert.Equal(1, menu.state);
		Assert.True(menu.pages[0].activeSelf && !menu.pages[2].activeSelf);
		link.callDown();
		Assert.Equal(1, menu.state);
	}
}
