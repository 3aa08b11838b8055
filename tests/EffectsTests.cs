/*
 * Checks the smaller scene scripts: a jukebox that survives loads and a remote that drives it,
 * lighting chosen from saved prefs, timed effects, animated props, pad detection, gizmo icons,
 * menus hidden by the overworld or a beaten game, typed keys and touch swipes. Each test seeds
 * PlayerPrefs, Input or RenderSettings first, builds a scene in an Engine.Load callback, then
 * steps frames or runs seconds and reads back the state. Seeding has to come before the load so
 * the scripts see it when the scene starts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectsTests : Scene
{
	/// <summary>
	/// Loads a title scene whose jukebox the next scene in the test must find still alive.
	/// </summary>
	static jukeBox KeptJukeBox()
	{
		jukeBox box = null;
		Engine.Load("title", () => { box = Add<jukeBox>("jukeBox"); Engine.Fill(box); });
		return box;
	}

	static GameObject[] Songs(jukeBox box)
	{
		return new[] { box.song1, box.song2, box.song3, box.song4, box.song5, box.song6, box.song7, box.song8, box.song9, box.song10 };
	}

	[Fact]
	public void JukeBoxRemoteInTheNextScenePlaysItsSongOnTheKeptJukeBox()
	{
		jukeBox box = KeptJukeBox();
		Engine.Load("level", () => Add<jukeBoxRemote>("remote").songNumber = 7);
		// Assert.True(box) goes through Object's bool conversion, so it fails if loading the level
		// destroyed the jukebox. The query lists the 1-based numbers of songs left on, which must
		// be 7 alone.
		Assert.True(box);
		Assert.Equal(new[] { 7 }, Songs(box).Select((song, i) => (song, i)).Where(s => s.song.activeSelf).Select(s => s.i + 1));
	}

	[Fact]
	public void JukeBoxRemote100SilencesAndZeroLeavesTheSong()
	{
		jukeBox box = KeptJukeBox();
		// s2 turns song 2 on. Remote 0 must leave it playing, and remote 100 must turn every song
		// off.
		box.s2();
		Engine.Load("quiet", () => Add<jukeBoxRemote>("remote").songNumber = 0);
		Assert.True(box.song2.activeSelf && !box.song1.activeSelf);
		Engine.Load("silent", () => Add<jukeBoxRemote>("remote").songNumber = 100);
		Assert.DoesNotContain(Songs(box), song => song.activeSelf);
	}

	[Theory]
	[InlineData(1, 1, 20, 0.8f)]
	[InlineData(0, 1, 10, 0.7f)]
	[InlineData(0, 2, 20, 0.8f)]
	[InlineData(0, 3, 30, 0.8f)]
	[InlineData(0, 0, 0, 0f)]
	public void LightingIsNightInTheOverworldElseTheSavedChoice(int overworld, int lighting, int red, float intensity)
	{
		// Overworld 1 means night whatever the choice: red 20 of 255 at 0.8. Otherwise choices 1,
		// 2 and 3 pick rsun, rnight and rlightfx3 at 0.7, 0.8 and 0.8, and choice 0 leaves the
		// zeroed settings as they were. Both settings are zeroed first because they are static and
		// outlast each case.
		PlayerPrefs.SetInt("overworld", overworld);
		PlayerPrefs.SetInt("lighting", lighting);
		RenderSettings.ambientLight = new Color(0, 0, 0, 0);
		RenderSettings.ambientIntensity = 0;
		Engine.Load("level", () =>
		{
			var light = Add<lightControl>("light");
			(light.rsun, light.rnight, light.rlightfx3) = (10, 20, 30);
		});
		Engine.Frame();
		Assert.Equal(red / 255f, RenderSettings.ambientLight.r, 4);
		Assert.Equal(intensity, RenderSettings.ambientIntensity, 4);
	}

	[Fact]
	public void EffectsRunOnTheirOwnTimers()
	{
		firelight fire = null;
		UVScrollerAnimation2 scroller = null;
		introScroller intro = null;
		fireworks show = null;
		partCamera partCam = null;
		gablum_end_pop pop = null;
		Engine.Load("effects", () =>
		{
			fire = Add<firelight>("fire");
			fire.gameObject.AddComponent<Light>();
			scroller = Add<UVScrollerAnimation2>("scroller");
			scroller.gameObject.AddComponent<Renderer>();
			intro = Add<introScroller>("intro");
			intro.scroll = true;
			show = Add<fireworks>("fireworks");
			show.any = Engine.Placeholder("rocket");
			partCam = Add<partCamera>("partCam");
			partCam.gameObject.AddComponent<Camera>();
			partCam.targetCam = Add<Camera>("mainCam");
			partCam.targetCam.fieldOfView = 35;
			pop = Add<gablum_end_pop>("pop");
			Engine.Fill(pop);
			pop.guy.SetActive(false);
			pop.poof.SetActive(false);
		});
		// After 1.2 s the fire is within 10 to 90 and the texture offset tracks Time.time × 0.1.
		// The intro has risen to 6, which fits 5 units a second, and the part camera copies the
		// main camera's field of view of 35. One rocket is out, and the pop has swapped Gablum for
		// the guy and the poof.
		Engine.Run(1.2f);
		float intensity = fire.GetComponent<Light>().intensity;
		Assert.InRange(intensity, 10, 90);
		Assert.Equal(Time.time * 0.1f, scroller.GetComponent<Renderer>().material.GetTextureOffset("_MainTex").y, 4);
		Assert.Equal(6, intro.transform.position.y, 1);
		Assert.Equal(35, partCam.GetComponent<Camera>().fieldOfView);
		Assert.Equal(1, Count("rocket(Clone)"));
		Assert.False(pop.Gablum.activeSelf);
		Assert.True(pop.guy.activeSelf && pop.poof.activeSelf);

		Engine.Run(3);
		Assert.Equal(2, Count("rocket(Clone)"));
		// Deactivating the show stops further rockets, and 100 s more end the intro scroll.
		show.gameObject.SetActive(false);
		Engine.Run(6);
		Assert.Equal(2, Count("rocket(Clone)"));
		Engine.Run(100);
		Assert.False(intro.scroll);
	}

	[Fact]
	public void AnimatedPropsSetTheirClipsAndTweens()
	{
		miniBossAnim bee = null;
		teaserAnmation teaser = null;
		trainaniation train = null;
		Engine.Load("props", () =>
		{
			bee = Engine.Placeholder("bee", "buzz", "facePlayer", "far", "reset", "faceRight").AddComponent<miniBossAnim>();
			bee.animationTarget = bee.gameObject.AddComponent<Animation>();
			bee.animationTarget.AddClip("idle");
			teaser = Add<teaserAnmation>("teaser");
			Engine.Fill(teaser);
			teaser.mutoidAnim.AddClip("idle");
			teaser.mutoidAnim.AddClip("attack");
			teaser.miniBossAnim.AddClip("idle");
			train = Add<trainaniation>("train");
			train.Speedage = 2;
			Engine.Fill(train);
			train.trainAnim.AddClip("TrainBackground");
			Engine.Placeholder("menu", "moveIn").AddComponent<menuMover>();
		});
		// One frame starts the bee's buzz tween and the menu's moveIn, sets idle to loop, copies
		// Speedage into the train clip's speed and puts the teaser's attack clip on layer 2.
		Engine.Frame();
		Assert.True(Played("bee.buzz") && Played("menu.moveIn"));
		Assert.Equal(("idle", WrapMode.Loop), (bee.animationTarget.playing, bee.animationTarget["idle"].wrapMode));
		Assert.Equal(2, train.trainAnim["TrainBackground"].speed);
		Assert.Equal(2, teaser.mutoidAnim["attack"].layer);
		// far and the reset message play at once, while faceRight waits until 0.3 s have run; the
		// teaser switches to attack within 4 s.
		bee.far();
		bee.gameObject.SendMessage("reset");
		Assert.True(Played("bee.far") && Played("bee.reset") && !Played("bee.faceRight"));
		Engine.Run(0.3f);
		Assert.True(Played("bee.faceRight"));
		Engine.Run(4);
		Assert.Equal("attack", teaser.mutoidAnim.playing);
	}

	[Fact]
	public void PadConnectedShowsTheSelectorsAndGizmosDrawTheirIcons()
	{
		// Set before the load, so the pad script finds a pad when the scene starts. After the list
		// is cleared, switching the object off and on makes it look again and hide the selector.
		Input.joystickNames = new[] { "pad" };
		mfiTurnon pad = null;
		gizmos_paper paper = null;
		Engine.Load("menu", () =>
		{
			pad = Add<mfiTurnon>("pad");
			pad.selector = new[] { Engine.Placeholder("selector") };
			pad.selector[0].SetActive(false);
			paper = Add<gizmos_paper>("paper");
			paper.bomb = paper.flyer = true;
		});
		Assert.True(pad.connected && pad.selector[0].activeSelf);
		Input.joystickNames = new string[0];
		pad.gameObject.SetActive(false);
		pad.gameObject.SetActive(true);
		Assert.False(pad.connected || pad.selector[0].activeSelf);
		paper.gameObject.SendMessage("OnDrawGizmos");
		// Each string follows the stub's DrawIcon format: the name, then the centre as printed by
		// Vector3.ToString.
		Assert.Equal(new[] { "gizmoBomb.png at (0, 0, 0)", "gizmoFlyer.png at (0, 0, 0)" }, Gizmos.icons);
	}

	[Theory]
	[InlineData(1, false)]
	[InlineData(0, true)]
	public void SecondMenuIsHiddenInTheOverworld(int overworld, bool shown)
	{
		PlayerPrefs.SetInt("overworld", overworld);
		menuSelection menu = null;
		// The second menu starts in the opposite state to the expected one, so the check proves
		// that the script set it.
		Engine.Load("menu", () => { menu = Add<menuSelection>("menu"); menu.menu2 = new[] { Engine.Placeholder("second") }; menu.menu2[0].SetActive(!shown); });
		Engine.Frame();
		Assert.Equal(shown, menu.menu2[0].activeSelf);
	}

	[Fact]
	public void BeatenGameHidesItsObjectsAndWorldTotalsShowTheSlotsClips()
	{
		// Prefs are read under the slot named by "player": player2's 12 clips show out of 50, not
		// the global 99.
		PlayerPrefs.SetString("player", "player2");
		PlayerPrefs.SetInt("player2gameBeat", 1);
		PlayerPrefs.SetInt("player2totalClips", 12);
		PlayerPrefs.SetInt("totalClips", 99);
		gameBeat beat = null;
		worldTotals totals = null;
		Engine.Load("overWorld", () =>
		{
			beat = Add<gameBeat>("beat");
			beat.beatStuff = new[] { Engine.Placeholder("statue") };
			totals = Add<worldTotals>("totals");
			Engine.Fill(totals);
		});
		Engine.Frame();
		Assert.False(beat.beatStuff[0].activeSelf);
		Assert.Equal("12/50", totals.PaperClipsTotalGUI.text);
	}

	[Fact]
	public void KeyNamesRecordTheKeyTypedAndSwipeMovesByAMovedTouch()
	{
		ketKeyNames keys = null;
		swipeToMove swipe = null;
		Engine.Load("keys", () => { keys = Add<ketKeyNames>("keys"); swipe = Add<swipeToMove>("swipe"); });
		// PressKey marks "q" as down for the next frame only, and pressKey records it then. On the
		// following frame no key is down, and keyName keeps "q".
		Input.PressKey("q");
		Engine.Frame();
		keys.pressKey();
		Assert.Equal("q", keys.keyName);
		Engine.Frame();
		keys.pressKey();
		Assert.Equal("q", keys.keyName);
		// A moved touch of (20, -10) shifts the object by a tenth, to (2, -1, 0); a touch that has
		// only begun moves nothing.
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(20, -10) } };
		Engine.Frame();
		Assert.Equal(new Vector3(2, -1, 0), swipe.transform.position);
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, deltaPosition = new Vector2(20, -10) } };
		Engine.Frame();
		Assert.Equal(new Vector3(2, -1, 0), swipe.transform.position);
	}
}
