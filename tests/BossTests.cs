using UnityEngine;
using Xunit;

public class BossTests : Level
{
	spaceBoss boss;
	/// <summary>
	/// Raised by 10 on each MiniBossEnters call before it is used, so the first trigger stands at y
	/// 310 and a second at 320, never on the spot of an earlier one.
	/// </summary>
	float triggerHeight = 300;

	/// <summary>
	/// The player slot and the gotoLevel value set here are what the defeat test reads back, as
	/// "player1justBeat" holding "305".
	/// </summary>
	void SpaceBossLevel()
	{
		PlayerPrefs.SetString("player", "player1");
		PlayerPrefs.SetString("gotoLevel", "305");
		LoadLevel(() =>
		{
			Engine.Placeholder("boomSound2");
			boss = Engine.Placeholder("spaceBoss", "shake", "faceLeft", "faceRight", "runLeft", "runRight").AddComponent<spaceBoss>();
			boss.transform.position = new Vector3(80, 0, 0);
			boss.gameObject.AddComponent<Collider>();
			boss.shooter = Add<projectileTurret>("turret");
			boss.shooter.projectile = Engine.Placeholder("bolt");
			Engine.Fill(boss, "keyMove", "Shake");
			foreach (string clip in new[] { "idle", "walk", "attack" }) boss.animationTarget.AddClip(clip);
			score.menulevelComplete = new[] { Engine.Placeholder("complete") };
		});
		Engine.Frame();
	}

	/// <summary>
	/// Each flag argument sets the matching flag of the new trigger. The mini-boss is tagged
	/// "miniBoss" and placed on the trigger with its own collider, and one frame runs before the
	/// trigger is returned.
	/// </summary>
	spaceBossTriggers MiniBossEnters(bool right = false, bool left = false, bool start = false, bool refill = false)
	{
		var trigger = Engine.Placeholder("bossTrigger").AddComponent<spaceBossTriggers>();
		(trigger.right, trigger.left, trigger.start, trigger.refill, trigger.bossScript) = (right, left, start, refill, boss);
		trigger.transform.position = new Vector3(0, triggerHeight += 10, 0);
		trigger.gameObject.AddComponent<Collider>().isTrigger = true;
		var miniBoss = Engine.Placeholder("miniBoss");
		miniBoss.tag = "miniBoss";
		miniBoss.transform.position = trigger.transform.position;
		miniBoss.AddComponent<Collider>();
		Engine.Frame();
		return trigger;
	}

	[Fact]
	public void MiniBossTriggersTurnTheBossToAttack()
	{
		SpaceBossLevel();
		Assert.Equal(("idle", WrapMode.Loop, 0.7f), (boss.animationTarget.playing, boss.animationTarget["idle"].wrapMode, boss.animationTarget["walk"].speed));
		// The times add up: faceRight and the attack clip by 1.7 s, one bolt by 2.7 s, runRight by
		// 3.7 s and idle again by 6.7 s. The left trigger then allows two to four bolts in 9 s.
		MiniBossEnters(right: true);
		Engine.Run(1.7f);
		Assert.True(Played("spaceBoss.faceRight"));
		Assert.Equal("attack", boss.animationTarget.playing);
		Engine.Run(1);
		Assert.Equal(1, Count("bolt(Clone)"));
		Engine.Run(1);
		Assert.True(Played("spaceBoss.runRight"));
		Engine.Run(3);
		Assert.Equal("idle", boss.animationTarget.playing);
		MiniBossEnters(left: true);
		Engine.Run(9);
		Assert.InRange(Count("bolt(Clone)"), 2, 4);
		Assert.True(Played("spaceBoss.runLeft"));
	}

	[Fact]
	public void HitsShrinkAndRecolourTheBarWithOneHitSoundPerThreeSeconds()
	{
		SpaceBossLevel();
		// The hits add up to 30, 40, 70 and 71 damage: green holds after the first two, yellow
		// shows at 70 and red at 71. The expected widths here and in the taunt test, 70 × 0.7 and
		// 99 × 0.99, are health times health over 100, giving 49 and 98.01.
		boss.snowball(30);
		Assert.Equal(70 * 0.7f, boss.healthBar.transform.localScale.x, 3);
		Assert.Equal(Color.green, boss.healthBar.GetComponent<Renderer>().material.color);
		boss.snowball(10);
		Assert.Equal(Color.green, boss.healthBar.GetComponent<Renderer>().material.color);
		boss.snowball(30);
		Assert.Equal(Color.yellow, boss.healthBar.GetComponent<Renderer>().material.color);
		boss.snowball(1);
		Assert.Equal(Color.red, boss.healthBar.GetComponent<Renderer>().material.color);
		// Four hits in the same moment play the hit sound once; after 3 s the next hit plays it
		// again.
		Assert.Equal(1, boss.bossHit.timesPlayed);
		Engine.Run(3);
		boss.snowball(1);
		Assert.Equal(2, boss.bossHit.timesPlayed);
	}

	[Fact]
	public void TauntFiresThreeShotsThenRefillsFromOne()
	{
		SpaceBossLevel();
		// A start trigger shakes cam2 and hides the taunt trigger at once. Within 4 s three bolts
		// fly and health is down to 1; it is partway back after 6.1 s and at 99 after 7.1 s.
		var trigger = MiniBossEnters(start: true);
		Assert.True(Played("cam2.Shake"));
		Assert.False(boss.tuantTrigger.activeSelf);
		Engine.Run(4);
		Assert.Equal(3, Count("bolt(Clone)"));
		Assert.Equal(1, boss.health);
		Engine.Run(2.1f);
		Assert.InRange(boss.health, 2, 98);
		Engine.Run(1);
		Assert.Equal(99, boss.health);
		Assert.Equal(99 * 0.99f, boss.healthBar.transform.localScale.x, 3);
	}

	[Fact]
	public void DefeatRunsToTheKeyAndTheLevelsEnd()
	{
		SpaceBossLevel();
		Engine.Run(3);
		// A 100-point hit fades the bar, records the beaten level under the player slot and
		// freezes the player. Assert.Single below checks that the later 10-point hit does not play
		// the key tween a second time.
		boss.snowball(100);
		Assert.Equal(0, boss.healthBar.GetComponent<Renderer>().material.color.a);
		Assert.Equal("305", PlayerPrefs.GetString("player1justBeat"));
		Assert.True(player.noMoving && !score.takeDamage);
		Assert.False(boss.faceLeftTrigger.activeSelf || boss.faceRightTrigger.activeSelf);
		boss.snowball(10);
		Engine.Run(4.7f);
		Assert.Single(iTweenEvent.played, "key.keyMove");
		Assert.False(boss.bossMusic);
		Assert.True(Played("key.keyMove") && boss.keyMusic.isPlaying && !boss.actualGuy.activeSelf);
		Assert.False(boss.GetComponent<Collider>().enabled || boss.healthSetUp.activeSelf);
		// Five more seconds bring up the first level-complete menu.
		Engine.Run(5);
		Assert.True(score.menulevelComplete[0].activeSelf);
	}

	[Fact]
	public void Boss3ArenaRunsItsCutscenesThenTheFight()
	{
		boss3 third = null;
		triggercutBoss3 intro = null, arena = null;
		LoadLevel(() =>
		{
			third = Engine.Placeholder("boss3", "intro").AddComponent<boss3>();
			Engine.Fill(third);
			third.healthBar.SetActive(false);
			third.shooter = Add<projectileTurret>("turret");
			third.shooter.projectile = Engine.Placeholder("bolt");
		});
		Engine.Frame();
		// The intro cut freezes the player, sets the cinematic flag and turns the player left; 1.1
		// s later both the player and the flag are released.
		intro = Trigger<triggercutBoss3>("intro");
		(intro.cut1, intro.cinematic) = (true, true);
		Engine.Frame();
		Assert.True(player.noMoving && score.inCin && !player.facingRight);
		Engine.Run(1.1f);
		Assert.False(player.noMoving || score.inCin);

		Away(intro);
		// The arena cut starts the fight: the boss's intro sound and tween play and its bar shows.
		// The game music is gone a frame later, boss music and movement return after 1.1 s, the
		// first bolt comes 3 s after that and the second 2 s later.
		arena = Trigger<triggercutBoss3>("arena");
		Engine.Fill(arena);
		(arena.cut2, arena.cinematic, arena.needsMusic, arena.bossScript) = (true, true, true, third);
		Engine.Frame();
		Assert.True(score.bossFight && player.noMoving && player.facingRight);
		Assert.True(third.introSound.isPlaying && Played("boss3.intro") && third.healthBar.activeSelf);
		Assert.False(arena.bossMusic.isPlaying);
		Engine.Frame();
		// Find returns only active objects matched by name, so null means no active object is
		// named gameMusic.
		Assert.Null(GameObject.Find("gameMusic"));
		Engine.Run(1.1f);
		Assert.True(arena.bossMusic.isPlaying && !player.noMoving);
		Assert.Equal(0, Count("bolt(Clone)"));
		Engine.Run(3);
		Assert.Equal(100, third.health);
		Assert.Equal(1, Count("bolt(Clone)"));
		Assert.False(arena.GetComponent<Collider>().enabled);
		Engine.Run(2);
		Assert.Equal(2, Count("bolt(Clone)"));
	}

	[Fact]
	public void EndlessLoaderSpawnsOneSectionOnTheFirstEntryOnly()
	{
		// The loader is entered once, left, and moved back onto the player for a second entry, yet
		// only one section is cloned. The spawn point, made at the origin, has moved along x by
		// exactly one sectionLength.
		LoadLevel();
		var runner = Add<runnerController>("runner");
		runner.section = Engine.Placeholder("section");
		runner.spawnPoint = new GameObject("spawnAt").transform;
		Engine.Frame();
		var loader = Trigger<endlessLoader>("loader");
		loader.spawner = runner;
		Engine.Frame();
		Away(loader);
		loader.transform.position = dude.transform.position;
		Engine.Frame();
		Assert.Equal(1, Count("section(Clone)"));
		Assert.Equal(runner.sectionLength, runner.spawnPoint.position.x);
	}
}
