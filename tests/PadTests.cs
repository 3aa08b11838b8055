/*
 * Tests the level's pads, platforms and triggers against the player from Level. Most tests place a
 * trigger on the player's spot with Trigger, fill its references and run a frame so the player
 * enters it. They then check score, velocity, played tweens, sounds and destroyed objects. Away
 * lifts a trigger far above and runs a frame, so moving it back gives a fresh entry. Flyer
 * records, in order, the fly messages a baddie receives.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PadTests : Level
{
	/// <summary>
	/// Receives flyRight and flyLeft by message and appends each name to flew in call order.
	/// </summary>
	class Flyer : MonoBehaviour
	{
		public string flew = "";
		void flyRight() { flew += "right "; }
		void flyLeft() { flew += "left "; }
	}

	[Fact]
	public void PlayerRunsFallsNoFasterThanItsLimitAndStandsOnTheGround()
	{
		LoadLevel();
		// After one second of full right input, x equals speed, y is 0 on the ground and z stays
		// at the set zpos 2.
		player.zpos = 2;
		Input.SetAxis("Horizontal", 1);
		Engine.Run(1);
		Assert.Equal(player.speed, dude.transform.position.x, 0);
		Assert.Equal((0, 2), (dude.transform.position.y, dude.transform.position.z));
		// After cantMove, half a second of input leaves x unchanged.
		player.cantMove();
		Engine.Run(0.5f);
		Assert.Equal(player.speed, dude.transform.position.x, 0);
		// Placed in open air at height 100. waterSpeed(3) caps the fall at -3, and after fallSpeed
		// the limit is normalFallLimit within three seconds.
		dude.transform.position = new Vector3(500, 100, 0);
		player.waterSpeed(3);
		Engine.Run(1);
		Assert.Equal(-3, player.velocity.y, 3);
		player.fallSpeed();
		Engine.Run(3);
		Assert.Equal(-player.normalFallLimit, player.velocity.y, 3);
	}

	[Fact]
	public void PointPadScoresOnceAndSavesItsCheckpoint()
	{
		LoadLevel();
		Engine.Frame();
		var pad = Trigger<tweentrigger>("pad");
		Engine.Fill(pad);
		pad.itemToWiggle = pad.gameObject;
		pad.checkPoint = pad.checkPointBoss = pad.needsBounce = true;
		Engine.Frame();
		// One entry scores 10, saves checkpoint 2, plays both tweens and the grow sound, and
		// spawns one poof. Leaving and re-entering keeps the score at 10.
		Assert.Equal((10, 2), (score.score, PlayerPrefs.GetInt("checkPointSave")));
		Assert.True(Played("pad.mushpop") && Played("pad.bounce") && pad.growSound.isPlaying);
		Assert.Equal(1, Count("particlePoof(Clone)"));
		Away(pad);
		pad.transform.position = dude.transform.position;
		Engine.Frame();
		Assert.Equal(10, score.score);
	}

	[Fact]
	public void BouncePadsLaunchThePlayerOnEveryTouch()
	{
		// A bounceSound object is placed in the scene together with the level.
		LoadLevel(() => Engine.Placeholder("bounceSound"));
		Engine.Frame();
		var pad = Trigger<tweentrigger>("pad");
		Engine.Fill(pad);
		pad.itemToWiggle = pad.gameObject;
		pad.bouncer = true;
		Engine.Frame();
		// A bouncer sets vertical velocity to jumpBig without scoring and lifts the player above y
		// 2 within 0.2 s. Switched to bouncerHuge, the re-entry uses jumpBigHuge.
		Assert.Equal(player.jumpBig, player.velocity.y, 0);
		Assert.Equal(0, score.score);
		Engine.Run(0.2f);
		Assert.True(dude.transform.position.y > 2);
		Away(pad);
		pad.bouncer = false;
		pad.bouncerHuge = true;
		dude.transform.position = pad.transform.position;
		Engine.Frame();
		Assert.Equal(player.jumpBigHuge, player.velocity.y, 0);
	}

	[Fact]
	public void ShakePadRestsASecondBetweenShakes()
	{
		LoadLevel();
		Engine.Frame();
		var pad = Trigger<tweenOnEnter>("shaker");
		Engine.Frame();
		Away(pad);
		pad.transform.position = dude.transform.position;
		Engine.Frame();
		// The exit and re-entry straight after the first shake add no second shake. After a
		// one-second wait, the next entry shakes again, for two in all.
		Assert.Single(iTweenEvent.played, "shaker.shake");
		Away(pad);
		Engine.Run(1);
		pad.transform.position = dude.transform.position;
		Engine.Frame();
		Assert.Equal(2, iTweenEvent.played.Count(t => t == "shaker.shake"));
	}

	[Fact]
	public void FallingPlatformFallsOnceAndCrumblesAway()
	{
		LoadLevel();
		Engine.Frame();
		var falling = Trigger<platFormFalling>("falling");
		Engine.Fill(falling);
		falling.fallPlat = falling.gameObject;
		// The entry shakes the platform, makes it fall and plays shakeSound. By 1.1 s the platform
		// is destroyed, and its platBossCrumble with canpoof leaves one poof clone.
		falling.destroyAfter = falling.needsSound = true;
		falling.destroyScript = falling.gameObject.AddComponent<platBossCrumble>();
		falling.destroyScript.canpoof = true;
		falling.destroyScript.poof = Engine.Placeholder("poof");
		Engine.Frame();
		Assert.True(Played("falling.shake") && Played("falling.fall") && falling.shakeSound.isPlaying);
		Engine.Run(1.1f);
		Assert.False(falling);
		Assert.Equal(1, Count("poof(Clone)"));
	}

	[Fact]
	public void CrumblingBlockBreaksWhenADestroyerHitsIt()
	{
		LoadLevel();
		Engine.Frame();
		var block = Trigger<platBossCrumble>("block");
		Engine.Fill(block);
		block.block = block.gameObject;
		block.canCrumble = true;
		// crumbleParts starts inactive and parented to the block. When a destroyer hits, the block
		// shakes and the parts turn on, and 1.1 s later the block is gone while the parts still
		// exist.
		block.crumbleParts.SetActive(false);
		block.crumbleParts.transform.parent = block.transform;
		var destroyer = Engine.Placeholder("boulder");
		destroyer.tag = "destroyer";
		// The destroyer starts 500 above, so the player's entry alone touches the block in the
		// first frame and leaves it whole.
		destroyer.transform.position = new Vector3(0, 500, 0);
		destroyer.AddComponent<Collider>();
		Engine.Frame();
		Assert.True(block);
		destroyer.transform.position = block.transform.position;
		Engine.Frame();
		Assert.True(Played("block.shake") && block.crumbleParts.activeSelf);
		Engine.Run(1.1f);
		Assert.False(block);
		Assert.True(block.crumbleParts);
	}

	[Fact]
	public void SpawnerMakesAPlatformAtStartAndOneMoreAfterEachEntry()
	{
		LoadLevel();
		Engine.Frame();
		var spawner = Trigger<platformSpawner>("spawner");
		spawner.platform = Engine.Placeholder("platform");
		// One clone appears on the first frame. Re-entry adds a second only after about four
		// seconds: none at 3.9 s and one at 4.1 s.
		Engine.Frame();
		Assert.Equal(1, Count("platform(Clone)"));
		Away(spawner);
		spawner.transform.position = dude.transform.position;
		Engine.Run(3.9f);
		Assert.Equal(1, Count("platform(Clone)"));
		Engine.Run(0.2f);
		Assert.Equal(2, Count("platform(Clone)"));
	}

	[Fact]
	public void PowerUpsReachTheControllerAndFuelIsUsedUp()
	{
		LoadLevel();
		Engine.Frame();
		// Power-up 3 reaches the controller and the star remains. Type 10 fills fuel to maxFuel,
		// and its object is removed within two frames.
		Trigger<powerUps>("star").powerUpType = 3;
		Engine.Frame();
		Assert.Equal(3, player.powerUpType);
		Assert.NotNull(GameObject.Find("star"));
		Trigger<powerUps>("fuel").powerUpType = 10;
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(player.maxFuel, player.fuel);
		Assert.Null(GameObject.Find("fuel"));
	}

	[Fact]
	public void WaterSlowsTheFallAndShowsTheWaterWhileInside()
	{
		LoadLevel(() => Engine.Placeholder("waterHolder"));
		Engine.Frame();
		var pool = Trigger<water>("water");
		// Inside the pool, waterSpeed 4 becomes the player's fallLimit.
		pool.waterSpeed = 4;
		var show = Trigger<waterTrigger>("waterTrigger");
		Engine.Frame();
		// The water is hidden before re-entry so that the test can see the trigger turn it on.
		show.water.SetActive(false);
		Away(show);
		show.transform.position = dude.transform.position;
		Engine.Frame();
		Assert.Equal(4, player.fallLimit);
		Assert.True(show.water.activeSelf);
		var next = Trigger<waterTrigger>("next");
		// Moving the player and a second trigger to x 150 leaves the pool, restoring
		// normalFallLimit. The water stays visible while the player is in next and hides within
		// 0.2 s after next is moved away.
		next.transform.position = dude.transform.position = new Vector3(150, 0, 0);
		Engine.Frame();
		Assert.Equal(player.normalFallLimit, player.fallLimit);
		Engine.Run(0.2f);
		Assert.True(show.water.activeSelf);
		Away(next);
		Engine.Run(0.2f);
		Assert.False(show.water.activeSelf);
	}

	[Fact]
	public void PortalFadesTheScreen()
	{
		LoadLevel(() => Engine.Placeholder("Fader", "quickFadeOut", "quickFadeIn"));
		Engine.Frame();
		Trigger<portal>("portal");
		Engine.Run(0.1f);
		// Within 0.1 s of entry, the portal plays both quick fades on Fader.
		Assert.True(Played("Fader.quickFadeOut") && Played("Fader.quickFadeIn"));
	}

	[Fact]
	public void FlightTriggerTellsBaddiesWhichWayToFly()
	{
		LoadLevel();
		Engine.Frame();
		var gate = Trigger<flightTrigger>("gate");
		// With both flags set, a baddie inside the trigger receives flyRight and then flyLeft.
		gate.flyRight = gate.flyLeft = true;
		var bird = Engine.Placeholder("bird");
		bird.tag = "baddie";
		bird.AddComponent<Collider>();
		var flyer = bird.AddComponent<Flyer>();
		Engine.Frame();
		Assert.Equal("right left ", flyer.flew);
	}

	[Fact]
	public void CameraFollowsThePlayerAtTheOffsetTheTriggerPicks()
	{
		LoadLevel();
		Engine.Frame();
		var follow = Trigger<triggerCameraFollow>("follow");
		follow.cameraFollow1 = false;
		follow.cameraFollow3 = true;
		Engine.Frame();
		// cameraFollow3 alone puts the camera at the player's y plus yOffset3. dontFollow stops x
		// tracking, and after follow the camera reaches x 3 within a frame.
		Assert.Equal(dude.transform.position.y + cam.yOffset3, cam.transform.position.y, 3);
		cam.dontFollow();
		dude.transform.position = new Vector3(3, 0, 0);
		Engine.Frame();
		Assert.NotEqual(3, cam.transform.position.x);
		cam.follow();
		Engine.Frame();
		Assert.Equal(3, cam.transform.position.x, 1);
	}

	[Fact]
	public void ElevatorGoesToTheOtherEnd()
	{
		LoadLevel();
		var lift = Engine.Placeholder("lift", "goUp", "goDown").AddComponent<elevatorcontrol>();
		lift.elevatorInside();
		// elevatorInside plays only goUp at first. After setUp, the next call adds goDown.
		Assert.Equal(new[] { "lift.goUp" }, iTweenEvent.played);
		lift.setUp();
		lift.elevatorInside();
		Assert.Equal(new[] { "lift.goUp", "lift.goDown" }, iTweenEvent.played);
	}

	[Fact]
	public void FootstepsSoundOnBreakBlocks()
	{
		LoadLevel();
		Engine.Frame();
		var feet = Trigger<footsteps>("feet");
		Engine.Fill(feet);
		var block = Engine.Placeholder("ice");
		block.tag = "breakBlock";
		block.AddComponent<Collider>();
		// A breakBlock collider touching the footsteps trigger plays breakSound.
		Engine.Frame();
		Assert.True(feet.breakSound.isPlaying);
	}

	[Theory]
	[InlineData(-25, true)]
	[InlineData(-19, false)]
	[InlineData(0, false)]
	public void LevelSelectTriggerShowsItsObjectPastZMinus19(float z, bool shown)
	{
		levelSelectTrigger select = null;
		Engine.Load("levelSelect", () => { select = Add<levelSelectTrigger>("select"); select.@object = Engine.Placeholder("object"); select.mainButton = new GameObject("main").transform; });
		select.mainButton.position = new Vector3(0, 0, z);
		Engine.Frame();
		Assert.Equal(shown, select.@object.activeSelf);
	}
}
