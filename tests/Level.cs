using System;
using UnityEngine;

// A level as the example's scene holds it: the player "dude" with scoreKeeper, PlatformController and a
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
			score = PlayThrough.Player();
			(player, cam, dude) = (score.Controller, score.cam2.GetComponent<cameraWithYoffset>(), score.gameObject);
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
