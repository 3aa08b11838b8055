/*
 * Warp button for one world: it reads the world's unlocked flag from PlayerPrefs, and at 1 shows
 * the unlocked art and allows warping. warp, started by makeWarp or by X or Action3 while the menu
 * shows this world, freezes the player, resumes from pause, clears name plates, slides the HUD out
 * and fades. After half a second it moves the player to warpLocation and lets them move again.
 */
using System;
using System.Collections;
using UnityEngine;
using InControl;

[Serializable]
public class worldWarpButton : MonoBehaviour {
public void Awake () {
 player = PlayerPrefs.GetString("player");
}

public string player;
public int world = 1;
public int unlocked;
public bool canWarp;
public GameObject unlockedArt;

public GameObject warpLocation;
public GameObject target;
public GameObject fader;
public GameObject hudParent;
public GameObject pauseScript;
public OverworldMenu OWmenu;
public GameObject[] allNamePlates;

public void Start () {
	unlockedArt.SetActive(false);
	// unlock also finds the player, fader and HUD that warp relies on.
	unlock();
}

public void unlock () {
 	// Any value but 1, including the 0 for a missing key, leaves canWarp as it was; nothing here
 	// clears it.
 	unlocked = PlayerPrefs.GetInt(player + "worldUnlocked" + world);
 	target = GameObject.Find("dude");
 	fader = GameObject.Find("Fader");
 	hudParent = GameObject.Find("hudPARENT");
 	if(unlocked==1)allowWarp();
}

public void allowWarp () {
	canWarp=true;
	unlockedArt.SetActive(true);
}

public void makeWarp (){
StartCoroutine(warp());
}

public IEnumerator warp () {
if(canWarp&&OWmenu.paused){
pauseScript = GameObject.Find("MenubuttonScrips");
unlockedArt.SendMessage("press",SendMessageOptions.DontRequireReceiver);
PlatformController dude = target.GetComponent<PlatformController>();
dude.cantMove();
pauseScript.SendMessage("resumeNoFade");
allNamePlates = GameObject.FindGameObjectsWithTag("nameplates");
foreach (GameObject plate in allNamePlates){
	   Destroy(plate);
	}
iTweenEvent.GetEvent(hudParent, "moveOut").Play();
FadeLogic fadeScript = fader.GetComponent<FadeLogic>();
fadeScript.quickFadeOut();
StartCoroutine(fadeScript.quickFadeIn());
// The player is moved half a second into the fade rather than at once.
yield return new WaitForSeconds(.5f);
target.transform.position = warpLocation.transform.position;
// zpos is reset to 0 along with the move.
dude.zpos=0;
target.SendMessage("powerUp",1);
dude.canMove();
}
}

public void Update () {
// The key press and Action3 poll every frame on every warp button; only the button of the world the
// menu shows goes on, and the canWarp and paused checks in warp decide whether anything happens.
if((Input.GetKeyDown("x")||InputManager.ActiveDevice.Action3.WasPressed)&&OWmenu.state==world){
StartCoroutine(warp());
}
}
}
