/*
 * Plays a timed title scene in one Start coroutine. Wrap modes and layers are set first; then
 * iTween events on dude and CrossFades on animationTarget run in sequence, and face is swapped
 * briefly for smile and later wink. The waits are the only synchronisation, so changing one delay
 * shifts every later step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class titleSequence : MonoBehaviour
{
	public  GameObject dude;

	public  Animation animationTarget;

	public  GameObject face;

	public  GameObject smile;

	public  GameObject wink;

	public  ParticleSystem fire;

	public  GameObject fireLight;

	public virtual IEnumerator Start ()
	{
		animationTarget["jump"].wrapMode = WrapMode.Once;
		animationTarget["jumpLand"].wrapMode = WrapMode.Once;
		animationTarget["run"].wrapMode = WrapMode.Loop;
		animationTarget["idleLeft"].wrapMode = WrapMode.Loop;
		animationTarget["idleRight"].wrapMode = WrapMode.Loop;
		// Layer 2 lets jumpLand and attack override the run and idle clips on the default layer,
		// and jumpLand plays at double speed.
		animationTarget["jumpLand"].layer = 2;
		animationTarget["attack"].layer = 2;
		animationTarget["jumpLand"].speed = 2;
		yield return new WaitForSeconds(2);
		iTweenEvent.GetEvent(dude, "walkIn").Play();
		animationTarget.CrossFade("run");
		yield return new WaitForSeconds(3);
		animationTarget.CrossFade("idleRight");
		yield return new WaitForSeconds(1);
		// face and the expression object are toggled together, so only one of them shows.
		face.SetActive(false);
		smile.SetActive(true);
		yield return new WaitForSeconds(0.6F);
		face.SetActive(true);
		smile.SetActive(false);
		yield return new WaitForSeconds(2);
		// fire and fireLight stay on for the 5 s covering goUp and wiggle, then switch off as
		// moveDown starts.
		fire.Play();
		fireLight.SetActive(true);
		iTweenEvent.GetEvent(dude, "goUp").Play();
		yield return new WaitForSeconds(3);
		iTweenEvent.GetEvent(dude, "wiggle").Play();
		yield return new WaitForSeconds(2);
		fire.Stop();
		fireLight.SetActive(false);
		iTweenEvent.GetEvent(dude, "moveDown").Play();
		yield return new WaitForSeconds(0.8F);
		animationTarget.CrossFade("jumpLand");
		yield return new WaitForSeconds(0.8F);
		animationTarget.CrossFade("idleRight");
		yield return new WaitForSeconds(1);
		face.SetActive(false);
		wink.SetActive(true);
		yield return new WaitForSeconds(0.3F);
		face.SetActive(true);
		wink.SetActive(false);
	}

	public virtual void Update ()
	{
	}

}
