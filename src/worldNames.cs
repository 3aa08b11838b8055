using System;
using System.Collections;
using UnityEngine;
using InControl;

[Serializable]
public class worldNames : MonoBehaviour {

public GameObject namePlate;
public GameObject nameLoc;
public int newState = 1;
public OverworldMenu menuScript;
public GameObject[] allNamePlates;
public int entries;

public void Start () {
}

/// <summary>
/// Old name plates are destroyed at once; the new one appears two seconds after the last entry, so
/// only one is ever on screen.
/// </summary>
public IEnumerator OnTriggerEnter(Collider other) {
  if (other.gameObject.CompareTag("Player")) {
  	allNamePlates = GameObject.FindGameObjectsWithTag("nameplates");
	foreach (GameObject plate in allNamePlates){
	   Destroy(plate);
	}
	menuScript.remoteSet(newState);
	int entry = ++entries;
	yield return new WaitForSeconds(2);
	if (entry != entries) yield break;
	Instantiate(namePlate, nameLoc.transform.position, Quaternion.identity);
	}
}
}
