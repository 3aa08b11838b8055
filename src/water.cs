/*
 * On player entry broadcasts waterSpeed with its value to the player and children; on exit
 * broadcasts fallSpeed with no argument.
 */
using System;
using UnityEngine;
using InControl;

[Serializable]
public class water : MonoBehaviour {
	public int waterSpeed = 20;

public void OnTriggerEnter(Collider other) {
  if (other.gameObject.CompareTag("Player")) {
		other.gameObject.BroadcastMessage("waterSpeed",waterSpeed);
		}
}


public void OnTriggerExit(Collider other) {
  if (other.gameObject.CompareTag("Player")) {
	  	other.gameObject.BroadcastMessage("fallSpeed");
	}
}
}
