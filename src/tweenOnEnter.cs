/*
 * Plays this object's shake tween when the player enters, then ignores entries for one second.
 */
using System;
using System.Collections;
using UnityEngine;
using InControl;

[Serializable]
public class tweenOnEnter : MonoBehaviour {

public bool canShake = true;

public void Start () {
	}

public IEnumerator OnTriggerEnter(Collider other) {
if (other.gameObject.CompareTag("Player")&&canShake) {
	iTweenEvent.GetEvent(gameObject, "shake").Play();
	canShake = false;
	yield return new WaitForSeconds(1);
	canShake = true;
}
}
}
