/*
 * Checks scene loading and menu navigation through levelControl, loadingScript, loadLevel and the
 * kj level buttons. Loader registers every scene name the tests may move to and loads the chosen
 * one with a levelControl in it. Tests then set PlayerPrefs, step frames or seconds, and compare
 * Application.loadedLevelName and the saved prefs. Some tests replace an Engine.scenes entry so
 * that a later load builds extra objects. PlayerPrefs decide which level is picked, so each test
 * sets the keys it depends on before loading.
 */
using UnityEngine;
using Xunit;

public class LoadingTests : Scene
{
	/// <summary>
	/// Scenes registers the names that can be loaded, and the callback adds a levelControl to the
	/// loaded scene.
	/// </summary>
	static void Loader(string scene)
	{
		Scenes("controls", "level101", "level101cut", "overWorld", "level100", "levelLoad", "levelSelect", "levelSelectNoMusic", "paperTitle", "soundTitle", "loadAfterLevel", "noControls");
		Engine.Load(scene, () => Add<levelControl>("levelControl"));
	}

	[Fact]
	public void LevelLoadSetsGravityThenControlsAddsTheChosenLevel()
	{
		// gotoLevel 101 names the level to be added once controls is reached.
		PlayerPrefs.SetString("gotoLevel", "101");
		Loader("levelLoad");
		// At 1.9 s levelLoad is still current and gravity is -20. The controls entry is then given
		// a levelControl, and a little later level101 is the loaded scene.
		Engine.Run(1.9f);
		Assert.Equal("levelLoad", Application.loadedLevelName);
		Assert.Equal(-20, Physics.gravity.y);
		Engine.scenes["controls"] = () => Add<levelControl>("levelControl");
		Engine.Run(0.2f);
		Engine.Frame();
		Assert.Equal("level101", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("levelControl"));
	}

	[Theory]
	[InlineData(0, 1, "level101cut")]
	[InlineData(0, 0, "level101")]
	[InlineData(1, 0, "overWorld")]
	public void ControlsAddsTheLevelItsCutsceneOrTheOverworld(int overworld, int cutscene, string added)
	{
		PlayerPrefs.SetString("gotoLevel", "101");
		PlayerPrefs.SetInt("overworld", overworld);
		PlayerPrefs.SetInt("cutscene", cutscene);
		PlayerPrefs.SetInt("checkPointSave", 2);
		Loader("controls");
		Engine.Frame();
		Assert.Equal(added, Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("levelControl"));
		// checkPointSave 2 is kept when going to a level but reset to 0 when going to the
		// overworld.
		Assert.Equal(overworld == 1 ? 0 : 2, PlayerPrefs.GetInt("checkPointSave"));
	}

	[Theory]
	[InlineData("loadHub")]
	[InlineData("loadAfterLevel")]
	public void HubScenesSaveTheFirstCompletionAndLoadLevel100(string scene)
	{
		Loader(scene);
		Engine.Frame();
		// complete1-0 is 1 after one frame, and level100 is loaded within a second.
		Assert.Equal(1, PlayerPrefs.GetInt("complete1-0"));
		Engine.Run(1);
		Assert.Equal("level100", Application.loadedLevelName);
	}

	[Fact]
	public void LoadTitleLoadsLevel100AndTheKeptLoaderTweensOutAndGoes()
	{
		PlayerPrefs.SetString("gotoLevel", "501");
		PlayerPrefs.SetString("onLevelName", "Snow Fort");
		loadingScript loader = null;
		// Loader first loads loadTitle with only a levelControl. The entry is then replaced and
		// loaded again, so the loadingScript, its Light and 33 textures named art0 to art32 exist.
		Loader("loadTitle");
		Engine.scenes["loadTitle"] = () =>
		{
			Add<levelControl>("levelControl");
			loader = Add<loadingScript>("loadingstuff");
			loader.gameObject.AddComponent<Light>();
			Engine.Fill(loader, "move");
			loader.textures = new Texture[33];
			for (int i = 0; i < 33; i++) loader.textures[i] = new Texture { name = "art" + i };
		};
		Engine.Load("loadTitle");
		Engine.Frame();
		// With gotoLevel 501 the loader shows the saved level name and the art28 texture.
		Assert.Equal("Snow Fort", loader.levelNameGUI.text);
		Assert.Equal("art28", loader.imageArt.GetComponent<Renderer>().material.mainTexture.name);
		// After 2 s level100 is loaded but the loader survives, has played all three move tweens
		// and has lost its Light. A second later the loader itself is destroyed.
		Engine.Run(2);
		Assert.Equal("level100", Application.loadedLevelName);
		Assert.True(loader && Played("guy.move") && Played("textThing.move") && Played("loaderthing.move"));
		Assert.Null(loader.GetComponent<Light>());
		Engine.Run(1);
		Assert.False(loader);
	}

	[Theory]
	[InlineData("605", 19)]
	[InlineData("1000", 32)]
	[InlineData("801", 29)]
	public void LoaderArtForALevelId(string level, int art)
	{
		PlayerPrefs.SetString("gotoLevel", level);
		loadingScript loader = null;
		Engine.Load("load", () =>
		{
			loader = Add<loadingScript>("loadingstuff");
			Engine.Fill(loader);
			loader.textures = new Texture[33];
			for (int i = 0; i < 33; i++) loader.textures[i] = new Texture { name = "art" + i };
		});
		Engine.Frame();
		Assert.Equal("art" + art, loader.imageArt.GetComponent<Renderer>().material.mainTexture.name);
	}

	[Fact]
	public void ButtonMethodsLoadTheirScenes()
	{
		Loader("level100");
		var control = GameObject.Find("levelControl").GetComponent<levelControl>();
		// A fader with a fadeOut tween is placed so that the fade can be seen played.
		Engine.Placeholder("fader", "fadeOut");
		PlayerPrefs.SetInt("checkPointSave", 1);
		// Run as a coroutine, the first frame only fades and stays on level100. A second later
		// levelLoad is loaded and checkPointSave goes from 1 to 0.
		control.StartCoroutine(control.levelLoad());
		Engine.Frame();
		Assert.True(Played("fader.fadeOut") && Application.loadedLevelName == "level100");
		Engine.Run(1);
		Assert.Equal("levelLoad", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("checkPointSave"));
		Application.LoadLevel("level100");
		Engine.Frame();
		Engine.Placeholder("fader", "fadeOut");
		// With timeScale 0, the levelLoad reached by SendMessage still loads within Engine.Run(1).
		Time.timeScale = 0;
		GameObject.Find("levelControl").SendMessage("levelLoad");
		Engine.Run(1);
		Assert.Equal("levelLoad", Application.loadedLevelName);
		// Each pair is a button method and the scene it loads; both title methods lead to
		// soundTitle. level100 is reloaded before each call so that every button starts from the
		// same scene.
		foreach (var button in new (System.Action, string)[] { (control.endLevel, "levelSelect"), (control.backLevelSelect, "levelSelectNoMusic"),
			(control.backTitle, "paperTitle"), (control.level100, "level100"), (control.loadTitle, "soundTitle"),
			(control.loadTitleNoSound, "soundTitle"), (control.loadAfterLevel, "loadAfterLevel") })
		{
			Application.LoadLevel("level100");
			Engine.Frame();
			button.Item1();
			Engine.Frame();
			Assert.Equal(button.Item2, Application.loadedLevelName);
		}
	}

	[Fact]
	public void LoadLevelAddsNoControlsAndGoesASecondLater()
	{
		// Only noControls is registered. The loader keeps existing for the first frame, after
		// which noControls is current, and it is gone a second later.
		Scenes("noControls");
		Engine.Load("level", () => Add<loadLevel>("loader"));
		Engine.Frame();
		Assert.Equal("noControls", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("loader"));
		Engine.Run(1);
		Assert.Null(GameObject.Find("loader"));
	}

	[Fact]
	public void LevelButtonShowsLockScoreAndKeysAndLoadsWhenUnlocked()
	{
		// highestBeat 3 leaves the button with required 4 locked and opens the one with required
		// 3. Level 102's saved jigscore 2 and pointscore 4200 show as "2/3" and "4200".
		PlayerPrefs.SetInt("highestBeat", 3);
		PlayerPrefs.SetInt("jigscore102", 2);
		PlayerPrefs.SetInt("pointscore102", 4200);
		PlayerPrefs.SetInt("jigTotal", 5);
		kj locked = null, open = null;
		Scenes("levelLoad");
		Engine.Load("levelSelect", () =>
		{
			Add<levelControl>("levelControl");
			Engine.Placeholder("fader", "fadeOut");
			locked = Add<kj>("locked");
			open = Add<kj>("open");
			foreach (kj button in new[] { locked, open })
			{
				button.gameObject.AddComponent<Renderer>();
				button.levelControl = GameObject.Find("levelControl").GetComponent<levelControl>();
				Engine.Fill(button);
			}
			locked.required = 4;
			locked.gotoLevel = "103";
			open.gotoLevel = "102";
			open.required = 3;
			open.requirement = 5;
			open.cutscene = 1;
		});
		Engine.Frame();
		Assert.Equal("lockedArt", locked.GetComponent<Renderer>().material.mainTexture.name);
		Assert.False(locked.paperClips.activeSelf);
		Assert.Equal(("4200", "2/3"), (open.scoreGUI.text, open.keysGUI.text));
		Assert.Equal("paperclips02", open.paperClips.GetComponent<Renderer>().material.mainTexture.name);

		// The locked button saves no gotoLevel. The open one, with requirement 5 met by jigTotal
		// 5, saves 102 and cutscene 1 and loads levelLoad.
		locked.levelButton();
		Engine.Frame();
		Assert.Equal("", PlayerPrefs.GetString("gotoLevel"));
		open.levelButton();
		Engine.Run(1);
		Assert.Equal(("102", 1), (PlayerPrefs.GetString("gotoLevel"), PlayerPrefs.GetInt("cutscene")));
		Assert.Equal("levelLoad", Application.loadedLevelName);
	}

	[Fact]
	public void LevelButtonSavesSettingsButStaysWhenTheTotalIsShort()
	{
		// No jigTotal is set here, so requirement 1 is not met: gotoLevel 104 is still saved, but
		// the scene stays levelSelect.
		PlayerPrefs.SetInt("highestBeat", 3);
		kj button = null;
		Engine.Load("levelSelect", () => { button = Add<kj>("button"); button.gameObject.AddComponent<Renderer>(); Engine.Fill(button); button.gotoLevel = "104"; button.requirement = 1; });
		Engine.Frame();
		button.levelButton();
		Engine.Frame();
		Assert.Equal("104", PlayerPrefs.GetString("gotoLevel"));
		Assert.Equal("levelSelect", Application.loadedLevelName);
	}
}
