/*
 * Drives explosion scripts inside the level101 scene built by Level, stepping the clock with
 * Engine.Frame and Engine.Run and checking clone counts, health, played tweens and object
 * lifetimes. Each test places an explosive, a bomb, a snowball, a mine or a blast, then brackets
 * each timed event with a check just before it and just after it. A destroyed Unity object
 * converts to false, so Assert.False(obj) checks removal.
 */
using UnityEngine;
using Xunit;

public class ExplosionTests : Level
{
	/// <summary>
	/// Uses Trigger to put the explosive on the player's spot and gives Engine.Fill the tween name
	/// "pop", which the tests later find played as switchArt.pop once the player enters.
	/// </summary>
	explosivesTrigger Explosives()
	{
		var trigger = Trigger<explosivesTrigger>("switch");
		Engine.Fill(trigger, "pop");
		return trigger;
	}

	[Fact]
	public void ExplosivesBlowTwiceAfterTheirTimeAndAreRemoved()
	{
		LoadLevel();
		// One frame runs before the trigger is placed, so the player enters it in the following
		// frame, as Trigger expects.
		Engine.Frame();
		var trigger = Explosives();
		Engine.Frame();
		Assert.True(Played("switchArt.pop"));
		// The checks bracket each timed step. At 2.5 s there is one clone and tntArt is gone, and
		// by 2.7 s there is a second clone. At 7.1 s the trigger still exists, and by 7.3 s it is
		// destroyed.
		Engine.Run(2.5f);
		Assert.Equal(1, Count("explosives(Clone)"));
		Assert.False(trigger.tntArt);
		Engine.Run(0.2f);
		Assert.Equal(2, Count("explosives(Clone)"));
		Engine.Run(4.4f);
		Assert.True(trigger);
		Engine.Run(0.2f);
		Assert.False(trigger);
	}

	[Fact]
	public void CinematicExplosivesRunTheirCutscene()
	{
		LoadLevel();
		Engine.Frame();
		var trigger = Explosives();
		// cinematic is set before the entry frame, so the trigger runs its cutscene from the
		// moment the player enters.
		trigger.cinematic = true;
		Engine.Frame();
		Assert.False(player.noMoving);
		Engine.Run(0.5f);
		// Half a second in, the player is frozen, the score is in a cutscene and the player faces
		// right. By 4.5 s both flags are cleared and both explosions have spawned.
		Assert.True(player.noMoving && score.inCin && player.facingRight);
		Engine.Run(4);
		Assert.False(player.noMoving || score.inCin);
		Assert.Equal(2, Count("explosives(Clone)"));
	}

	[Theory]
	[InlineData(3, 2, true)]
	[InlineData(8, 3, true)]
	[InlineData(13, 3, false)]
	public void BombHurtsWithin4AndShakesWithin12(float distance, int health, bool shakes)
	{
		LoadLevel();
		Engine.Run(0.5f);
		var bomb = Engine.Placeholder("bomb").AddComponent<mineExposion>();
		bomb.bomb = true;
		bomb.transform.position = new Vector3(distance, 0, 0);
		Engine.Frame();
		Assert.Equal(health, score.health);
		Assert.Equal(shakes, Played("cam2.Shake"));
		// The bomb destroys itself within a second of going off.
		Engine.Run(1);
		Assert.False(bomb);
	}

	[Fact]
	public void SnowballHitsABaddieOrPopsAfterFiveSeconds()
	{
		LoadLevel();
		Engine.Frame();
		var thrown = Engine.Placeholder("thrown");
		// The parent sits at x 100, away from the player and any baddie, so only the timeout
		// applies. At 4.9 s the parent is kept, and by 5.1 s it is removed with one poof clone.
		thrown.transform.position = new Vector3(100, 0, 0);
		var ball = Engine.Placeholder("ball").AddComponent<mineExposion>();
		ball.snowball = true;
		ball.Parent = thrown;
		ball.poof = Engine.Placeholder("poof");
		ball.transform.parent = thrown.transform;
		ball.gameObject.AddComponent<Collider>().isTrigger = true;
		Engine.Run(4.9f);
		Assert.True(thrown);
		Engine.Run(0.2f);
		Assert.False(thrown);
		Assert.Equal(1, Count("poof(Clone)"));
	}

	[Fact]
	public void SnowballAndMineStrikeBaddiesAndBreakBlocks()
	{
		LoadLevel();
		Engine.Frame();
		// The boss carries a shake tween, the baddie tag and a non-trigger collider, so the mine's
		// trigger can touch it.
		var boss = Engine.Placeholder("boss", "shake");
		boss.tag = "baddie";
		boss.transform.position = new Vector3(60, 0, 0);
		boss.AddComponent<Collider>();
		var bossScript = boss.AddComponent<spaceBoss>();
		Engine.Fill(bossScript);
		bossScript.animationTarget.AddClip("idle");
		bossScript.animationTarget.AddClip("walk");
		var mine = Engine.Placeholder("mineHolder").AddComponent<mineExposion>();
		(mine.mine, mine.damage, mine.Parent, mine.poof) = (true, 10, mine.gameObject, Engine.Placeholder("poof"));
		mine.gameObject.AddComponent<Collider>().isTrigger = true;
		mine.transform.position = boss.transform.position;
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(90, bossScript.health);
		Assert.False(mine);
		Assert.Equal(1, Count("poof(Clone)"));

		var ice = Engine.Placeholder("ice");
		ice.tag = "breakBlock";
		ice.transform.position = new Vector3(-60, 0, 0);
		ice.AddComponent<Collider>();
		// This ball has no snowball or mine flag and sits on a breakBlock. It survives 0.5 s and
		// is gone by 1.1 s.
		var ball = Engine.Placeholder("ball").AddComponent<mineExposion>();
		ball.Parent = ball.gameObject;
		ball.gameObject.AddComponent<Collider>().isTrigger = true;
		ball.transform.position = ice.transform.position;
		Engine.Run(0.5f);
		Assert.True(ball);
		Engine.Run(0.6f);
		Assert.False(ball);
	}

	[Fact]
	public void ExplodePushesRigidbodiesInItsRadius()
	{
		// The bodies are declared outside the load callback so the test can read them after the
		// scene is built.
		Rigidbody near = null, far = null;
		Engine.Load("blast", () =>
		{
			near = Add<Rigidbody>("near");
			near.gameObject.AddComponent<Collider>();
			near.transform.position = new Vector3(2, 0, 0);
			far = Add<Rigidbody>("far");
			far.gameObject.AddComponent<Collider>();
			far.transform.position = new Vector3(9, 0, 0);
			// The explosion sits at the origin. In one frame the body at x 2 gains a positive x
			// and y velocity, while the one at x 9 stays still, so the reach lies between 2 and 9.
			Add<explode>("explosion");
		});
		Engine.Frame();
		Assert.True(near.velocity.x > 0 && near.velocity.y > 0);
		Assert.Equal(Vector3.zero, far.velocity);
	}
}
