/*
 * Builds the start menu with a profile deleter, fills its named tweens and hides its panels. Tests
 * then check the per-slot totals it reads, its timed reveal, slot selection, deletion and its
 * numbered states. Input comes from Input presses, InControl device actions and direct calls, and
 * the state numbers asserted are the menu's own values.
 */
using InControl;
using UnityEngine;
using Xunit;

public class StartScreenTests : Scene
{
	startScreenMenu menu;

	void StartScreen()
	{
		Scenes("levelLoad");
		Engine.Load("startScreen", () =>
		{
			menu = Add<startScreenMenu>("menu");
			menu.deleteScript = Add<deleteProfile>("delete");
			Engine.Fill(menu, "menuHalfFade", "meneOut", "toStart", "startSaveMenu");
			// The expected percentages match clips plus buttons over this 200: slot 1 has 30 + 10
			// = 40, or 20%, and slot 3's 39 is 19.5%, shown as 20%.
			menu.totalEverything = 200;
			foreach (GameObject piece in new[] { menu.startMenu, menu.removeMenu, menu.restoreMenu, menu.quitMenu, menu.crescentMoon, menu.optionsMenu, menu.exitMenu, menu.selector, menu.deleteObject })
				piece.SetActive(false);
		});
	}

	[Fact]
	public void StartReadsTheSlotsThenShowsItsPiecesOneByOne()
	{
		PlayerPrefs.SetInt("player1totalClips", 30);
		PlayerPrefs.SetInt("player1buttonTotal", 10);
		PlayerPrefs.SetInt("player3totalClips", 39);
		StartScreen();
		Engine.Frame();
		Assert.Equal(("30", "10", "20%", "20%"), (menu.p1PaperClipsTotalGUI.text, menu.p1ButtonTotalGUI.text, menu.p1PercentGUI.text, menu.p1XPercentGUI.text));
		Assert.Equal(("0", "0%", "20%"), (menu.p2PaperClipsTotalGUI.text, menu.p2PercentGUI.text, menu.p3PercentGUI.text));
		// Cancel during the opening does nothing; the menu reaches state 1 at 3.22 s and shows its
		// other panels 0.2 s later.
		Press("Cancel");
		Assert.Equal(0, menu.state);
		Engine.Run(3.22f);
		Assert.Equal(1, menu.state);
		Assert.True(menu.startMenu.activeSelf && !menu.removeMenu.activeSelf);
		Engine.Run(0.2f);
		Assert.True(menu.removeMenu.activeSelf && menu.quitMenu.activeSelf && menu.crescentMoon.activeSelf);
	}

	[Theory]
	[InlineData("player1", 0)]
	[InlineData("player3", 0)]
	public void ChoosingASlotLoadsTheOverworldThroughLevelLoad(string slot, int devmode)
	{
		StartScreen();
		// Each slot message saves the slot name, turns devmode off, sets overworld to 1 and
		// gotoLevel to 000, and loads the levelLoad scene registered by StartScreen.
		menu.gameObject.SendMessage(slot);
		Engine.Frame();
		Assert.Equal((slot, devmode, 1, "000"), (PlayerPrefs.GetString("player"), PlayerPrefs.GetInt("devmode"), PlayerPrefs.GetInt("overworld"), PlayerPrefs.GetString("gotoLevel")));
		Assert.Equal("Paperland Overworld", PlayerPrefs.GetString("onLevelName"));
		Assert.Equal("levelLoad", Application.loadedLevelName);
	}

	[Fact]
	public void DeletingASlotClearsItsKeysOnlyAndRereadsTheTotals()
	{
		foreach (string slot in new[] { "player1", "player2" })
		{
			foreach (string key in new[] { "totalClips", "buttonTotal", "lives", "gameBeat", "currentWorld", "worldUnlocked8", "clipsLevel1000", "pointscore000", "BN506" })
				PlayerPrefs.SetInt(slot + key, 4);
			PlayerPrefs.SetString(slot + "justBeat", "101");
		}
		StartScreen();
		Engine.Run(3.5f);
		menu.toSaveMenu();
		// buttY in the save menu moves to state 3 and shows the second selector.
		Press("buttY");
		Assert.Equal(3, menu.state);
		Assert.True(menu.selector2.activeSelf && !menu.selector.activeSelf);
		menu.delete2();
		Assert.Equal(("player2", "Delete File 2", 4), (menu.deleteScript.player, menu.deleteText.text, menu.state));
		// Only player2 keys are zeroed, justBeat included; the label still shows 4 until the
		// totals are reread 1.4 s later, when the menu returns to state 2.
		menu.buttonDelete();
		Assert.True(menu.deleteObject.activeSelf);
		foreach (string key in new[] { "totalClips", "buttonTotal", "lives", "gameBeat", "currentWorld", "worldUnlocked8", "clipsLevel1000", "pointscore000", "BN506" })
		{
			Assert.Equal(0, PlayerPrefs.GetInt("player2" + key));
			Assert.Equal(4, PlayerPrefs.GetInt("player1" + key));
		}
		Assert.Equal(("", "101"), (PlayerPrefs.GetString("player2justBeat"), PlayerPrefs.GetString("player1justBeat")));
		Assert.Equal("4", menu.p2PaperClipsTotalGUI.text);
		Engine.Run(1.4f);
		Assert.Equal(("0", "4", 2), (menu.p2PaperClipsTotalGUI.text, menu.p1PaperClipsTotalGUI.text, menu.state));
		Assert.False(menu.deleteObject.activeSelf);
	}

	[Fact]
	public void CancelStepsBackAndSubmitQuitsOnlyFromTheExitPrompt()
	{
		StartScreen();
		Engine.Run(3.5f);
		menu.options();
		Assert.True(menu.optionsMenu.activeSelf && !menu.startMenu.activeSelf && Played("fader.menuHalfFade"));
		// Submit outside the exit prompt does not quit; Cancel closes options back to state 1.
		Press("Submit");
		Assert.False(Application.hasQuit);
		Press("Cancel");
		Assert.Equal(1, menu.state);
		Assert.True(menu.startMenu.activeSelf && !menu.optionsMenu.activeSelf && Played("fader.meneOut"));

		menu.exitGame();
		// Action2 dismisses the exit prompt; reopened, state 30 accepts joystick button 0 to quit.
		InputManager.ActiveDevice.Action2.Press();
		Engine.Frame();
		Assert.False(menu.exitMenu.activeSelf);
		menu.exitGame();
		Assert.Equal(30, menu.state);
		Input.PressKey("JoystickButton0");
		Engine.Frame();
		Assert.True(Application.hasQuit);

		menu.setDelete();
		// Each Cancel steps back one state; the selector shown on return hides after a second, and
		// buttY at state 1 changes nothing.
		Press("Cancel");
		Assert.Equal(2, menu.state);
		Press("Cancel");
		Assert.Equal(1, menu.state);
		Assert.True(menu.selector.activeSelf);
		Engine.Run(1);
		Assert.False(menu.selector.activeSelf);
		Press("buttY");
		Assert.Equal(1, menu.state);
	}
}
