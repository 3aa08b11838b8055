/*
 * Waits four seconds after start, then calls switchToPad, which does nothing.
 */
using System;
using System.Collections;
using UnityEngine;
using InControl;

[Serializable]
public class wiicamtest : MonoBehaviour {

public Camera camGamePlay;

public IEnumerator Start () {
yield return new WaitForSeconds(4);
switchToPad();
}

public void switchToPad () {
}
}
