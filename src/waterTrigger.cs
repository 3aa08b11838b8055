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

public void Start () {
cam = GameObject.Find("cam2");
water = GameObject.Find("waterHolder");
}

public void OnTriggerEnter(Collider other) {
if (other.gameObject.CompareTag("Player")){
	water.SetActiveRecursively(true);
}
}

/// <summary>
/// The 0.1 second delay keeps the water visible briefly after exit, so moving between neighbouring
/// water triggers does not cause a flicker.
/// </summary>
public IEnumerator OnTriggerExit(Collider other) {
if (other.gameObject.CompareTag("Player")){
	yield return new WaitForSeconds(.1f);
	water.SetActiveRecursively(false);
}
}
}
