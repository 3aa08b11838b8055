using System;
using UnityEngine;

// A level as its scene holds it: the player "dude" with scoreKeeper, PlatformController and a
// CharacterController standing on the ground, "cam2", the fader, "MenubuttonScrips" and "spawnPoint".
public abstract class Level : Scene
{
	protected scoreKeeper score;
	protected PlatformController player;
	protected cameraWithYoffset cam;
	protected GameObject dude;

	protected void LoadLevel(Action more = null)
	{
		Engine.Load("level101", () =>
		{
			var ground = Add<Collider>("ground");
			ground.size = new Vector3(400, 1, 10);
			ground.transform.position = new Vector3(0, -1, 0);
			new GameObject("spawnPoint").transform.position = new Vector3(-20, 0, 0);
			cam = Engine.Placeholder("cam2", "Shake").AddComponent<cameraWithYoffset>();
			var buttons = Add<ezButtonsInGame>("MenubuttonScrips");
			Engine.Fill(buttons);
			buttons.pauseMenuObject.SetActive(false);
			dude = Engine.Placeholder("dude", "death", "death2");
			dude.tag = "Player";
			dude.AddComponent<CharacterController>();
			player = dude.AddComponent<PlatformController>();
			score = dude.AddComponent<scoreKeeper>();
			score.Controller = player;
			score.cam2 = cam.gameObject;
			score.fader = Engine.Placeholder("fader", "menuHalfFade").AddComponent<FadeLogic>().gameObject;
			score.GameButtonsMenu = buttons;
			score.health = 3;
			score.takeDamage = true;
			Engine.Fill(score, "popIt", "popBack", "moveIn", "moveOut", "vdayHud");
			if (more != null) more();
		});
	}

	// A trigger of the given script where the player stands, so the player enters it in the next frame.
	protected T Trigger<T>(string name) where T : MonoBehaviour
	{
		var trigger = Engine.Placeholder(name, "mushpop", "bounce", "shake", "fall");
		trigger.transform.position = dude ? dude.transform.position : Vector3.zero;
		trigger.AddComponent<Collider>().isTrigger = true;
		return trigger.AddComponent<T>();
	}

	protected static void Away(Component trigger)
	{
		trigger.transform.position = new Vector3(0, 500, 0);
		Engine.Frame();
	}
}
