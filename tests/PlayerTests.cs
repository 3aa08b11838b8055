/*
 * Drives the in-level scorekeeper and player through the Level base. Each test seeds PlayerPrefs
 * keys for a save slot and loads the level, with an optional setup callback. It then sends
 * messages to the player or calls the score component directly, and advances the engine by frames
 * or seconds. Assertions read HUD labels, renderers, saved keys and played tweens, so each timed
 * check holds only while the Engine.Run spans before it keep their order and lengths. Saved keys
 * join the slot name held in "player" to a key name, as in player1lives.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Level
{
	[Fact]
	public void LevelStartSetsUpTheHudFromTheRunsKeys()
	{
		// The slot name prefixes every saved key below, and gotoLevel supplies the level number
		// used in per-level keys, so 101 gives player1pointscore101.
		PlayerPrefs.SetString("player", "player1");
		PlayerPrefs.SetString("gotoLevel", "101");
		PlayerPrefs.SetInt("player1lives", 3);
		PlayerPrefs.SetInt("player1totalClips", 7);
		PlayerPrefs.SetInt("player1pointscore101", 900);
		LoadLevel(() => score.gameHud = new[] { Engine.Placeholder("hud") });
		Engine.Frame();
		// Lives 3 and total clips 7 come from the saved keys with an x prefix, while the run score
		// starts at 0 whatever the stored best is.
		Assert.Equal(("x3", "x7", "0"), (score.livesGUI.text, score.PaperClipsTotalGUI.text, score.scoreGUI.text));
		// The stored best of 900 for level 101 becomes stageHigh at start.
		Assert.Equal(900, score.stageHigh);
		Assert.False(score.gameHud[0].activeSelf || score.vdayHudObject.activeSelf);
		// The fader starts opaque; the third argument compares to one decimal place.
		Assert.Equal(1, score.fader.GetComponent<Renderer>().material.color.a, 1);
		// At 0.6 s the HUD is switched on; by 2.1 s the move-in tween has played, the fader is
		// clear and pop has played three times.
		Engine.Run(0.6f);
		Assert.True(score.gameHud[0].activeSelf);
		Engine.Run(1.5f);
		Assert.True(Played("hudParent.moveIn"));
		Assert.Equal(0, score.fader.GetComponent<Renderer>().material.color.a);
		Assert.Equal(3, score.pop.timesPlayed);
	}

	[Fact]
	public void PickupsScoreAndCountAndTheBestScoreFollows()
	{
		PlayerPrefs.SetString("player", "player1");
		PlayerPrefs.SetString("gotoLevel", "101");
		PlayerPrefs.SetInt("player1totalClips", 4);
		PlayerPrefs.SetInt("player1pointscore101", 1000);
		LoadLevel(() => score.face = new[] { Engine.Placeholder("face") });
		Engine.Frame();
		// One candy gives score 100 and orb count 1, spawns one score poof and sets the face to
		// its super-happy texture.
		dude.SendMessage("Candy");
		Assert.Equal(("100", "1"), (score.scoreGUI.text, score.orbsGUI.text));
		Assert.Equal(1, Count("orbScorePoof(Clone)"));
		Assert.Equal("faceSuperHappy", score.face[0].GetComponent<Renderer>().material.mainTexture.name);
		// A present adds 1000 (100 to 1100), raises total clips from 4 to 5 and records one clip
		// for level 101; 1100 passes the stored 1000, so it becomes stageHigh.
		dude.SendMessage("Present");
		Assert.Equal((5, 1), (PlayerPrefs.GetInt("player1totalClips"), PlayerPrefs.GetInt("player1clipsLevel101")));
		Assert.Equal(("1100", "x5"), (score.scoreGUI.text, score.PaperClipsTotalGUI.text));
		Assert.Equal("paperclips01", score.paperClipsArt.GetComponent<Renderer>().material.mainTexture.name);
		Assert.Equal(1100, score.stageHigh);
		// PresentGotten leaves the total at 5 but moves the clip art to its second texture.
		dude.SendMessage("PresentGotten");
		Assert.Equal(5, PlayerPrefs.GetInt("player1totalClips"));
		Assert.Equal("paperclips02", score.paperClipsArt.GetComponent<Renderer>().material.mainTexture.name);
		// Between them, PresentGotten and these four messages take the score from 1100 to 2330,
		// and stageHigh keeps pace.
		foreach (string points in new[] { "tenPoints", "blockPoint20", "baddiePoint100", "baddiePointBoss" }) dude.SendMessage(points);
		Assert.Equal(2330, score.score);
		Assert.Equal(2330, score.stageHigh);
		Assert.True(Played("popTotal.popIt") && Played("popKeys.popIt") && Played("popOrbs.popIt") && score.breakIce.isPlaying);
	}

	[Fact]
	public void EveryHundredthCandyUpTo700GivesASavedLife()
	{
		PlayerPrefs.SetString("player", "player1");
		LoadLevel();
		Engine.Frame();
		// No lives key is set, so lives start at 5, and 99 candies add none.
		for (int candy = 0; candy < 99; candy++) score.Candy();
		Assert.Equal(5, score.lives);
		// The hundredth candy adds a life, saves 6 and shows x6.
		score.Candy();
		Assert.Equal((6, 6, "x6"), (score.lives, PlayerPrefs.GetInt("player1lives"), score.livesGUI.text));
		// Forcing buttonsSilver to 700 before the next candy checks that no life is given at that
		// count.
		score.buttonsSilver = 700;
		score.Candy();
		Assert.Equal(6, score.lives);
	}

	[Fact]
	public void AHeartRefillsThePipsOnlyBelowThree()
	{
		LoadLevel();
		Engine.Frame();
		// At full health a heart still plays the life-add sound.
		dude.SendMessage("heart");
		Assert.True(score.lifeAdd.isPlaying);
		// Two damage leaves 1 health and hides pip 2; the next heart refills to 3, and all pips
		// show again after half a second.
		score.ApplyDamage(2);
		Assert.False(score.health2.GetComponent<Renderer>().enabled);
		dude.SendMessage("heart");
		Assert.Equal(3, score.health);
		Engine.Run(0.5f);
		Assert.True(score.health1.GetComponent<Renderer>().enabled && score.health2.GetComponent<Renderer>().enabled && score.health3.GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void AHitCostsAPipHopsAndShakesThenWaitsASecond()
	{
		LoadLevel();
		Engine.Run(0.5f);
		// One hit takes health from 3 to 2 and hides pip 3; the player is knocked upward, the
		// camera shakes and the hurt sound plays.
		dude.BroadcastMessage("ApplyDamage", 1);
		Assert.Equal(2, score.health);
		Assert.False(score.health3.GetComponent<Renderer>().enabled);
		Assert.True(score.health2.GetComponent<Renderer>().enabled);
		Assert.True(player.velocity.y > 0);
		Assert.True(Played("cam2.Shake") && score.takeDamageSound.isPlaying);
		// A second hit at once is ignored; only after another second does damage land again,
		// taking health to 1.
		score.ApplyDamage(1);
		Assert.Equal(2, score.health);
		Engine.Run(1);
		score.ApplyDamage(1);
		Assert.Equal(1, score.health);
		Assert.False(score.health2.GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void NoDamageInACutscene()
	{
		LoadLevel();
		Engine.Frame();
		// cutsceneRight freezes the player facing right, and damage is ignored until cutsceneEnd
		// restores movement.
		player.cutsceneRight();
		score.ApplyDamage(1);
		Assert.Equal((3, true, true), (score.health, player.noMoving, player.facingRight));
		player.cutsceneEnd();
		score.ApplyDamage(1);
		Assert.Equal((2, false), (score.health, player.noMoving));
	}

	[Fact]
	public void LosingAllHealthCostsALifeAndRespawnsAtTheSpawnPoint()
	{
		PlayerPrefs.SetString("player", "player1");
		GameObject cart = null;
		// The setup marks a boss fight and adds a minecart-tagged object, so the death path runs
		// with both present.
		LoadLevel(() =>
		{
			score.isBossFight();
			cart = Engine.Placeholder("cart");
			cart.tag = "minecart";
		});
		Engine.Run(0.5f);
		// Three damage from full empties health: lives drop from the default 5 to 4 and are saved,
		// the player freezes and the camera stops following.
		score.ApplyDamage(3);
		Assert.False(score.health1.GetComponent<Renderer>().enabled || score.health2.GetComponent<Renderer>().enabled);
		Assert.Equal((4, 4), (score.lives, PlayerPrefs.GetInt("player1lives")));
		Assert.True(player.noMoving);
		Assert.False(cam.following);
		// A second later the player is at the spawn point (x about -20) and the camera follows
		// again; 1.5 s after that, health is 3 and control returns.
		Engine.Run(1);
		Assert.Equal(-20, dude.transform.position.x, 1);
		Assert.True(cam.following);
		Engine.Run(1.5f);
		Assert.Equal(3, score.health);
		Assert.False(player.noMoving);
		Assert.True(score.loseLife.isPlaying);
	}

	[Fact]
	public void LastLifeLostEndsTheGameWithTheDeathMenu()
	{
		PlayerPrefs.SetString("player", "player1");
		PlayerPrefs.SetInt("player1lives", 1);
		LoadLevel(() => score.menuDeath = new[] { Engine.Placeholder("deathMenu") });
		Engine.Run(0.5f);
		score.menuDeath[0].SetActive(false);
		// With one life left, five damage ends the game: the label reads "x 0", with a space,
		// while the saved lives are reset to 5.
		score.ApplyDamage(5);
		Assert.Equal((5, "x 0"), (PlayerPrefs.GetInt("player1lives"), score.livesGUI.text));
		Assert.False(dude.activeSelf);
		// Pausing is disabled, and the death menu appears behind a half fade.
		Assert.False(score.GameButtonsMenu.canPause);
		Assert.True(score.menuDeath[0].activeSelf && Played("fader.menuHalfFade"));
	}

	[Fact]
	public void BonusRoundEndsWithItsTally()
	{
		PlayerPrefs.SetString("player", "player1");
		PlayerPrefs.SetString("gotoLevel", "900");
		// bonusMode 1 on level 900 runs the bonus round, where emptying health ends the round.
		PlayerPrefs.SetInt("bonusMode", 1);
		LoadLevel(() => score.dudes = new[] { Engine.Placeholder("buddy") });
		Engine.Run(0.5f);
		score.Candy();
		// Candy gives 100 points; three damage then hides the buddies, disables the player's
		// controller and saves 100 as the level 900 best straight away.
		score.ApplyDamage(3);
		Assert.False(score.dudes[0].activeSelf || dude.GetComponent<CharacterController>().enabled);
		Assert.True(player.noMoving && !cam.following);
		Assert.Equal(100, PlayerPrefs.GetInt("player1pointscore900"));
		// Three seconds later the tally shows one button and "New Best - 100".
		Engine.Run(3);
		Assert.Equal(("1", "New Best - 100"), (score.buttonsBonusENDGUI.text, score.finalScoreBONUSGUI.text));
	}

	[Fact]
	public void FinalBossDefeatShowsTheBossDeathMenuAndKeepsTheSavedLives()
	{
		PlayerPrefs.SetString("player", "player1");
		PlayerPrefs.SetInt("player1lives", 2);
		LoadLevel(() => score.menuBossDeath = new[] { Engine.Placeholder("bossDeathMenu") });
		Engine.Run(0.5f);
		// After isFinalBoss the fatal hit shows the boss death menu; the label drops to x1, but
		// the saved lives stay at 2.
		dude.SendMessage("isFinalBoss");
		score.ApplyDamage(3);
		Assert.Equal(("x1", 2), (score.livesGUI.text, PlayerPrefs.GetInt("player1lives")));
		Assert.False(dude.activeSelf);
		Assert.True(score.menuBossDeath[0].activeSelf);
	}

	[Fact]
	public void OnDeathOnlyWhileHitsCountAndKillRemovesItsObject()
	{
		LoadLevel(() => Engine.Placeholder("baddie").AddComponent<kill>());
		Engine.Frame();
		// While invince holds, OnDeath does nothing; after canTakeDamage the same message
		// deactivates the player.
		dude.SendMessage("invince");
		dude.SendMessage("OnDeath");
		Assert.True(dude.activeSelf);
		dude.SendMessage("canTakeDamage");
		dude.SendMessage("OnDeath");
		Assert.False(dude.activeSelf);
		// OnDeath destroys an object carrying kill; Unity removes destroyed objects at frame end,
		// so a frame runs before the lookup.
		GameObject.Find("baddie").SendMessage("OnDeath");
		Engine.Frame();
		Assert.Null(GameObject.Find("baddie"));
	}

	[Fact]
	public void StartTriggerSendsThePlayerToTheSpawnPoint()
	{
		LoadLevel();
		Engine.Frame();
		// Moving the player far right makes the trigger's effect visible: entering it puts the
		// player back at x -20.
		dude.transform.position = new Vector3(30, 0, 0);
		Trigger<startTrigger>("start");
		Engine.Frame();
		Assert.Equal(-20, dude.transform.position.x, 1);
	}

	[Theory]
	[InlineData(1, "1/1")]
	[InlineData(0, "0/1")]
	public void LevelCompleteSavesTheBestAndCountsUpTheTally(int button, string buttonText)
	{
		PlayerPrefs.SetString("player", "player1");
		PlayerPrefs.SetString("gotoLevel", "101");
		// The saved button flag for level 101 becomes the numerator of the gold button total, so 1
		// gives "1/1" and 0 gives "0/1".
		PlayerPrefs.SetInt("player1BN101", button);
		// The stored best of 5000 beats this run's 1100 (Candy 100 plus PresentGotten 1000), so it
		// is kept and only justBeat is written.
		PlayerPrefs.SetInt("player1pointscore101", 5000);
		LoadLevel(() => { score.menulevelComplete = new[] { Engine.Placeholder("complete") }; score.menuCompleteButtons = new[] { Engine.Placeholder("next") }; });
		Engine.Frame();
		score.Candy();
		score.PresentGotten();
		dude.SendMessage("beatLevelScoreKeeper");
		Assert.Equal(("101", 5000), (PlayerPrefs.GetString("player1justBeat"), PlayerPrefs.GetInt("player1pointscore101")));
		// At 2.1 s the save wheel shows; by 10 s the tally reads one of three clips, one button
		// and a final 1100 with no best note, and pausing is off.
		Engine.Run(2.1f);
		Assert.True(score.saveWheel.activeSelf);
		Engine.Run(7.9f);
		Assert.Equal(("1/3", "1", buttonText, "1100"), (score.ClipCompleteGUI.text, score.buttonsENDGUI.text, score.GoldButtonTotalGUI.text, score.finalScoreGUI.text));
		Assert.False(score.GameButtonsMenu.canPause);
		// One more second brings up the next-level buttons.
		Engine.Run(1);
		Assert.True(score.menuCompleteButtons[0].activeSelf);
	}

	[Fact]
	public void ANewBestScoreIsShownAndSaved()
	{
		PlayerPrefs.SetString("player", "player1");
		PlayerPrefs.SetString("gotoLevel", "101");
		LoadLevel();
		Engine.Frame();
		// With no stored best, the Present's 1000 is saved as the best on beating the level, and
		// the tally announces it.
		score.Present();
		dude.SendMessage("beatLevelScoreKeeper");
		Assert.Equal(1000, PlayerPrefs.GetInt("player1pointscore101"));
		Engine.Run(10);
		Assert.Equal("New Best - 1000", score.finalScoreGUI.text);
	}

	[Fact]
	public void TheTwentiethValentineHeartOpensTheEndDoorInACutscene()
	{
		vday_endDoor door = null;
		LoadLevel(() =>
		{
			door = Engine.Placeholder("enddoor").AddComponent<vday_endDoor>();
			Engine.Fill(door);
			door.bossDoor.AddClip("open");
		});
		Engine.Frame();
		// Nineteen hearts leave the door blocked and the player free.
		for (int heart = 0; heart < 19; heart++) dude.SendMessage("vheart");
		Assert.True(door.blocker.activeSelf && !player.noMoving);
		// The twentieth starts a cutscene: the player freezes facing left and inCin is set.
		dude.SendMessage("vheart");
		Assert.Equal("20", score.vdayHeartsGUI.text);
		Assert.True(player.noMoving && score.inCin && !player.facingRight);
		// At 1.3 s the door's open clip plays and the blocker is gone; at 2.6 s control returns.
		Engine.Run(1.3f);
		Assert.Equal("open", door.bossDoor.playing);
		Assert.False(door.blocker.activeSelf);
		Engine.Run(1.3f);
		Assert.False(player.noMoving || score.inCin);
		// Hearts after the twentieth only keep counting.
		dude.SendMessage("vheart");
		Assert.Equal("21", score.vdayHeartsGUI.text);
	}
}
