/*
 * Plays short player cutscenes when the player enters, and the second cutscene can also start the
 * boss fight. cut1 and cut2 choose which cutscene direction is used, and cinematic is cleared so
 * each plays once per trigger. bossMusicStart removes the level music, starts the boss intro and
 * health, then the music and attacks, and finally disables this trigger's collider.
 */
using System;
using System.Collections;
using UnityEngine;
using InControl;

[Serializable]
public class triggercutBoss3 : MonoBehaviour {

public bool cut1;
public bool cut2;
public bool needsMusic;
public bool insideElevTrigger;
public bool isUp;
public bool isDown;
public float cutTime = 1.1f;
public bool cinematic;
public GameObject target;
public AudioSource bossMusic;
public boss3 bossScript;

public IEnumerator OnTriggerEnter(Collider other) {
if (other.gameObject.CompareTag("Player")){
	if(cut1&&cinematic){
	target = GameObject.Find("dude");
	PlatformController jumpScript = target.GetComponent<PlatformController>();
	jumpScript.cutsceneLeft();
	// Cleared before waiting so that re-entering during the cutscene does not start it again.
	cinematic=false;
	yield return new WaitForSeconds(cutTime);
	jumpScript.cutsceneEnd();
	}
	if(cut2&&cinematic){
	target = GameObject.Find("dude");
	target.SendMessage("isBossFight",SendMessageOptions.DontRequireReceiver);
	PlatformController jumpScript = target.GetComponent<PlatformController>();
	jumpScript.cutsceneRight();
	if(needsMusic)StartCoroutine(bossMusicStart());
	cinematic=false;
	yield return new WaitForSeconds(cutTime);
	jumpScript.cutsceneEnd();
	}
}
// Baddies entering the trigger are told to restart their attack.
if(other.gameObject.CompareTag("baddie")){
 other.gameObject.SendMessage("restartAttack",SendMessageOptions.DontRequireReceiver);
}
}

public IEnumerator bossMusicStart(){
GameObject gameMusic = GameObject.Find("gameMusic");
   if (gameMusic)Destroy(gameMusic);
	bossScript.introScene();
	StartCoroutine(bossScript.startHealth());
	yield return new WaitForSeconds(cutTime);
	bossMusic.Play();
	yield return new WaitForSeconds(3);
	StartCoroutine(bossScript.MainAttack());
	Debug.Log("startattack");
	GetComponent<Collider>().enabled=false;
}
}
