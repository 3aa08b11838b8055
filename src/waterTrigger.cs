using System;
using System.Collections;
using UnityEngine;
using InControl;

[Serializable]
public class waterTrigger : MonoBehaviour {
public GameObject cam;
public GameObject water;
public int DoF = 1;
public int depth;
public bool playerInside;

public void Start () {
cam = GameObject.Find("cam2");
water = GameObject.Find("waterHolder");
}

public void OnTriggerEnter(Collider other) {
if (other.gameObject.CompareTag("Player")){
	playerInside = true;
	water.SetActiveRecursively(true);
}
}

/// <summary>
/// The 0.1 second delay keeps the water visible briefly after exit, so moving between neighbouring
/// water triggers does not cause a flicker; the water stays while the player is inside another one.
/// </summary>
public IEnumerator OnTriggerExit(Collider other) {
if (other.gameObject.CompareTag("Player")){
	playerInside = false;
	yield return new WaitForSeconds(.1f);
	foreach (waterTrigger trigger in FindObjectsOfType(typeof(waterTrigger)))
		if (trigger.playerInside) yield break;
	water.SetActiveRecursively(false);
}
}
}
