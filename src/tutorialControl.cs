/*
 * When the player enters, plays the item's mushpop tween and, if bouncer is set, shows the pop-ups
 * after a short delay and freezes the game. deactivate restores time and hides the pop-ups;
 * killbuttons hides the pop-ups and close button but leaves the time scale alone.
 */
using System;
using System.Collections;
using UnityEngine;
using InControl;

[Serializable]
public class tutorialControl : MonoBehaviour {

public GameObject allPopUps;
public GameObject itemToWiggle;
public GameObject particlePoof;
public bool used;
public GameObject target;
public AudioSource pushSound;
public bool bouncer;
public bool checkPoint;
public GameObject shooter;
public bool needsZoom;
public GameObject cam;
public int zoomLength = 2;
public GameObject cam2;
public GameObject closeButton;
public bool needsAnim;
public GameObject animatedThing;


public void Start () {
	}
	
public IEnumerator activate(){
yield return new WaitForSeconds(.3f);
pushSound.Play();
allPopUps.gameObject.SetActive(true);
// Set after the 0.3 s wait, since WaitForSeconds uses scaled time and would never finish at scale
// 0.
Time.timeScale = 0;
}
public void deactivate(){
Time.timeScale = 1;
allPopUps.gameObject.SetActive(false);
}
public void killbuttons(){
pushSound.Play();
allPopUps.gameObject.SetActiveRecursively(false);
closeButton.gameObject.SetActiveRecursively(false);
}		


public void OnTriggerEnter(Collider other) {
  if (other.gameObject.CompareTag("Player")) {
	   iTweenEvent.GetEvent(itemToWiggle, "mushpop").Play();
		if(bouncer)StartCoroutine(activate());
}
}


public void OnTriggerExit(Collider other) {

}
}
