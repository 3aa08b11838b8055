/*
 * Loads the title, a Mac start scene and the intro sequence against a registered level100 scene.
 * Tests check screen setup, which inputs start the game, and the timing of scene loads and intro
 * steps.
 */
using UnityEngine;
using Xunit;

public class TitleTests : Scene
{
	[Fact]
	public void TitleAppliesTheSavedResolutionAndSubmitLoadsLevel100()
	{
		// The saved 1280 by 720 is applied, and fullS 1 still leaves full screen off.
		PlayerPrefs.SetInt("setX", 1280);
		PlayerPrefs.SetInt("setY", 720);
		PlayerPrefs.SetInt("fullS", 1);
		titleScript title = null;
		Scenes("level100");
		Engine.Load("title", () => { title = Add<titleScript>("title"); Engine.Fill(title, "fade"); title.loading.SetActive(false); });
		Assert.Equal((1280, 720, false), (Screen.width, Screen.height, Screen.fullScreen));

		// Submit fades the logo and shows the loading panel; level100 loads between 0.9 and 1.1 s
		// later.
		Press("Submit");
		Assert.True(Played("titleLogo.fade"));
		Assert.True(title.loading.activeSelf);
		Engine.Run(0.9f);
		Assert.Equal("title", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("level100", Application.loadedLevelName);
	}

	[Fact]
	public void WithoutASavedWidthTheTitleIsFullScreen1920By1200AndAction1StartsToo()
	{
		Scenes("level100");
		Engine.Load("title", () => Engine.Fill(Add<titleScript>("title"), "fade"));
		// Without a setX key the screen is 1920 by 1200, full screen.
		Assert.Equal((1920, 1200, true), (Screen.width, Screen.height, Screen.fullScreen));
		InControl.InputManager.ActiveDevice.Action1.Press();
		Engine.Run(1.1f);
		Assert.Equal("level100", Application.loadedLevelName);
	}

	[Fact]
	public void GameCenterMacLoadsLevel100TwoAndAHalfSecondsAfterStart()
	{
		Scenes("level100");
		Engine.Load("mac", () => Add<gameCenterMac>("mac"));
		// level100 loads between 2.4 and 2.6 s after start.
		Engine.Run(2.4f);
		Assert.Equal("mac", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("level100", Application.loadedLevelName);
	}

	[Fact]
	public void TitleSequencePlaysTheScriptedIntro()
	{
		titleSequence intro = null;
		Engine.Load("intro", () =>
		{
			intro = Add<titleSequence>("intro");
			intro.dude = Engine.Placeholder("dude", "walkIn", "goUp", "wiggle", "moveDown");
			Engine.Fill(intro);
			foreach (string clip in new[] { "jump", "jumpLand", "run", "idleLeft", "idleRight", "attack" }) intro.animationTarget.AddClip(clip);
			intro.smile.SetActive(false);
			intro.wink.SetActive(false);
		});
		// Cumulative times: walk-in and run by 2.1 s, smile by 6.3 s, fire from 8.8 s to 15.3 s,
		// wink at 16.3 s and face back at 16.7 s.
		Engine.Run(2.1f);
		Assert.True(Played("dude.walkIn"));
		Assert.Equal("run", intro.animationTarget.playing);
		Engine.Run(4.2f);
		Assert.True(intro.smile.activeSelf && !intro.face.activeSelf);
		Engine.Run(2.5f);
		Assert.True(intro.fire.isPlaying && intro.fireLight.activeSelf);
		Engine.Run(6.5f);
		Assert.False(intro.fire.isPlaying || intro.fireLight.activeSelf);
		Engine.Run(1);
		Assert.True(intro.wink.activeSelf);
		Engine.Run(0.4f);
		Assert.True(intro.face.activeSelf && !intro.wink.activeSelf);
		Assert.True(Played("dude.goUp") && Played("dude.wiggle") && Played("dude.moveDown"));
		// jumpLand is played at double speed.
		Assert.Equal(2, intro.animationTarget["jumpLand"].speed);
	}
}
