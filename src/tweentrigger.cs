/*
 * On player entry plays the mushpop tween, and bounce when needsBounce is set. A non-bouncer, only
 * once, awards ten points, plays a sound, spawns particles and can save a checkpoint. bouncer and
 * bouncerHuge give the player a bigger jump and play the shared bounce sound.
 */
using System;
using UnityEngine;
using InControl;

[Serializable]
public class tweentrigger : MonoBehaviour {

public GameObject itemToWiggle;
public GameObject particlePoof;
public bool used;
public GameObject target;
public AudioSource growSound;
public bool bouncer;
public bool checkPoint;
public bool checkPointBoss;
public bool needsBounce;
public bool bouncerHuge;


public void OnTriggerEnter(Collider other) {
  if (other.gameObject.CompareTag("Player")) {
	   iTweenEvent.GetEvent(itemToWiggle, "mushpop").Play();
	   if(needsBounce) iTweenEvent.GetEvent(itemToWiggle, "bounce").Play();
		if(!used && !bouncer){
			target = GameObject.Find("dude");
			scoreKeeper scorekeeper = target.GetComponent<scoreKeeper>();
			scorekeeper.tenPoints();
			growSound.Play();
			Instantiate(particlePoof, transform.position, Quaternion.identity);
			used = true;
			if(checkPoint)PlayerPrefs.SetInt("checkPointSave", 1);
			// With both checkpoint flags set, value 2 wins because it is written last.
			if(checkPointBoss)PlayerPrefs.SetInt("checkPointSave",2);
		}
		// bouncer and bouncerHuge are checked separately, so setting both calls both jump methods.
		if(bouncer){
		target = GameObject.Find("dude");
		PlatformController jumpScript = target.GetComponent<PlatformController>();
		jumpScript.makeJumpBig();
		GameObject bounceSound = GameObject.Find("bounceSound");
		bounceSound.GetComponent<AudioSource>().Play();
		}
		if(bouncerHuge){
		target = GameObject.Find("dude");
		PlatformController jumpScript = target.GetComponent<PlatformController>();
		jumpScript.makeJumpBigHuge();
		GameObject bounceSound = GameObject.Find("bounceSound");
		bounceSound.GetComponent<AudioSource>().Play();
		}
}
}


public void OnTriggerExit(Collider other) {
  if (other.gameObject.CompareTag("Player")) {
	  
	  	
}
}
}
