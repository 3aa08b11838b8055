/*
 * openDoor waits 1.2 seconds, then crossfades the door's open animation, plays this object's sound
 * and hides the blocker.
 */
using System;
using System.Collections;
using UnityEngine;
using InControl;

[Serializable]
public class vday_endDoor : MonoBehaviour {

public Animation bossDoor;
public GameObject blocker;

public IEnumerator openDoor () {
yield return new WaitForSeconds(1.2f);
bossDoor.CrossFade("open");
gameObject.GetComponent<AudioSource>().Play();
blocker.gameObject.SetActiveRecursively(false);
}
}
