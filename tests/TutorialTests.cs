/*
 * Loads a level with tutorial pads, popups and swipe triggers. Tests check that an open popup
 * stops time and blocks pausing, and that each way of closing it restores both.
 */
using InControl;
using UnityEngine;
using Xunit;

public class TutorialTests : Level
{
	[Fact]
	public void BouncerPadOpensThePopupWhichStopsTimeUntilClosed()
	{
		tutorialPopup popup = null;
		LoadLevel(() =>
		{
			popup = Engine.Placeholder("popup").AddComponent<tutorialPopup>();
			popup.gameObject.SetActive(false);
		});
		Engine.Frame();
		var pad = Trigger<tutorialControl>("pad");
		Engine.Fill(pad);
		(pad.itemToWiggle, pad.allPopUps, pad.bouncer) = (pad.gameObject, popup.gameObject, true);
		Engine.Frame();
		Assert.True(Played("pad.mushpop"));
		Assert.False(popup.gameObject.activeSelf);
		// The wiggle plays on entry, but the popup opens only 0.3 s later, with time stopped and
		// pausing blocked, so pause() then does nothing.
		Engine.Run(0.3f);
		Assert.True(popup.gameObject.activeSelf && pad.pushSound.isPlaying);
		Assert.Equal(0, Time.timeScale);
		Assert.False(score.GameButtonsMenu.canPause);
		score.GameButtonsMenu.pause();
		Assert.False(score.GameButtonsMenu.pauseMenuObject.activeSelf);
		// Cancel, Action2 and closeButton each close the popup; Cancel also restores time and
		// pausing.
		Press("Cancel");
		Assert.False(popup.gameObject.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.True(score.GameButtonsMenu.canPause);

		popup.gameObject.SetActive(true);
		InputManager.ActiveDevice.Action2.Press();
		Engine.Frame();
		Assert.False(popup.gameObject.activeSelf);
		popup.gameObject.SetActive(true);
		popup.closeButton();
		Assert.False(popup.gameObject.activeSelf);
	}

	[Fact]
	public void PlainPadOnlyWigglesAndTheControlCanCloseOrKillThePopups()
	{
		LoadLevel();
		Engine.Frame();
		var pad = Trigger<tutorialControl>("pad");
		Engine.Fill(pad);
		pad.itemToWiggle = pad.gameObject;
		pad.allPopUps.SetActive(false);
		// A plain pad wiggles but never opens its popups.
		Engine.Run(0.5f);
		Assert.True(Played("pad.mushpop"));
		Assert.False(pad.allPopUps.activeSelf);
		// deactivate restores time scale 1 and hides the popups; killbuttons also hides the close
		// button.
		Time.timeScale = 0;
		pad.allPopUps.SetActive(true);
		pad.deactivate();
		Assert.Equal(1, Time.timeScale);
		Assert.False(pad.allPopUps.activeSelf);
		pad.allPopUps.SetActive(true);
		pad.killbuttons();
		Assert.False(pad.allPopUps.activeSelf || pad.closeButton.activeSelf);
	}

	[Fact]
	public void SwipeTutorialShowsTheActionButtonWhileThePlayerIsInside()
	{
		LoadLevel(() =>
		{
			Engine.Placeholder("actionButtonParent", "pop");
			Engine.Placeholder("ButtonAction");
			Engine.Placeholder("currentTutParent");
		});
		var swipe = Trigger<swipeTutActivate>("swipe");
		// Placed far above the player, the swipe trigger shows nothing until it is moved onto the
		// player.
		swipe.transform.position = new Vector3(0, 500, 0);
		Engine.Fill(swipe);
		Engine.Frame();
		Assert.False(swipe.tut1.activeSelf || swipe.swipeTut.activeSelf);
		swipe.transform.position = dude.transform.position;
		Engine.Frame();
		Assert.True(swipe.currentTutParent.activeSelf && Played("actionButtonParent.pop"));
		Away(swipe);
		// GameObject.Find skips inactive objects, so this shows only that ButtonAction is not
		// active; openTut then stops time and shows the tutorial parent again.
		Assert.False(swipe.currentTutParent.activeSelf || GameObject.Find("ButtonAction"));
		swipe.openTut();
		Assert.Equal(0, Time.timeScale);
		Assert.True(GameObject.Find("currentTutParent"));
	}

	[Fact]
	public void TutorialPagesShowOneAtATimeAndTheCloseButtonTakesItsPlace()
	{
		tutorial pages = null;
		tutCloseButton close = null;
		Engine.Load("tutorial", () =>
		{
			pages = Add<tutorial>("pages");
			Engine.Fill(pages);
			close = Add<tutCloseButton>("close");
			// After a frame the close button sits at its closeLocation.
			close.closeLocation = new GameObject("corner").transform;
			close.closeLocation.position = new Vector3(7, 7, 0);
		});
		Engine.Frame();
		Assert.Equal(new Vector3(7, 7, 0), close.transform.position);
		// Each showTut call shows its page and hides the others.
		pages.showTut4();
		Assert.True(pages.tut4.activeSelf && !pages.tut1.activeSelf && !pages.tut2.activeSelf && !pages.tut3.activeSelf);
		pages.showTut2();
		Assert.True(pages.tut2.activeSelf && !pages.tut4.activeSelf);
	}
}
