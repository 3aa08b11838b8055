/*
 * Drives a character's face. It sets wrap modes on the body Animation clips, plays idle, blinks
 * after 3 s, and 1 s later shows the oooh face with a nod blend and sound. The other face methods
 * switch the PackedSprite animation. frown plays its sound 3 s in and then starts beNormal, which
 * resets the sprite 2 s later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class faceAnimations : MonoBehaviour
{
	public PackedSprite faceSprite;
	public Animation animationTarget;
	public AudioSource frownSound;
	public AudioSource ooohSound;
	
	public IEnumerator Start ()
	{
		// This default loop mode covers any clip that is not set below.
		animationTarget.wrapMode = WrapMode.Loop;
		animationTarget ["land"].wrapMode = WrapMode.Once;
		animationTarget ["nodhead"].wrapMode = WrapMode.Once;
		animationTarget ["idle"].wrapMode = WrapMode.Loop;
		animationTarget ["shakehead"].wrapMode = WrapMode.Once;
	    animationTarget ["sleepstand"].wrapMode = WrapMode.Loop;
	    animationTarget ["jump"].wrapMode = WrapMode.Once;
		
		animationTarget.Play ("idle");
		
		yield return new WaitForSeconds(3);
	    blink ();
		
		yield return new WaitForSeconds(1);
		
		oooh ();
	}
	
	public void blink () 
	{
		faceSprite.DoAnim ("blink");
	}
	
	public void wink () 
	{
		faceSprite.DoAnim ("wink");
	}
	
	public IEnumerator frown () 
	{
		faceSprite.DoAnim ("frown");
		animationTarget.Blend ("shakehead");
		
		yield return new WaitForSeconds(3);
		
		frownSound.Play ();
		
		// The face sprite returns to "New Animation" 2 s after the frown sound.
		StartCoroutine_Auto (beNormal());
	}
	
	public void oooh () 
	{
		faceSprite.DoAnim ("oooh");
		
		animationTarget.Blend ("nodhead");
		
		ooohSound.Play ();
	}
	
	
	public IEnumerator beNormal ()
	{
		yield return new WaitForSeconds(2);
		
		faceSprite.DoAnim ("New Animation");
		
	}
}
