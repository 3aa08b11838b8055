/*
 * Switches between four tutorial panels: each showTut method activates its own panel with its
 * children and deactivates the other three. The methods share no state, so they can be called in
 * any order, leaving only the chosen panel active.
 */
using System;
using UnityEngine;
using InControl;

[Serializable]
public class tutorial : MonoBehaviour {

public GameObject tut1;
public GameObject tut2;
public GameObject tut3;
public GameObject tut4;

public void showTut1 () {
tut1.gameObject.SetActiveRecursively(true);
tut2.gameObject.SetActiveRecursively(false);
tut3.gameObject.SetActiveRecursively(false);
tut4.gameObject.SetActiveRecursively(false);
}
public void showTut2 () {
tut1.gameObject.SetActiveRecursively(false);
tut2.gameObject.SetActiveRecursively(true);
tut3.gameObject.SetActiveRecursively(false);
tut4.gameObject.SetActiveRecursively(false);
}
public void showTut3 () {
tut1.gameObject.SetActiveRecursively(false);
tut2.gameObject.SetActiveRecursively(false);
tut3.gameObject.SetActiveRecursively(true);
tut4.gameObject.SetActiveRecursively(false);
}
public void showTut4 () {
tut1.gameObject.SetActiveRecursively(false);
tut2.gameObject.SetActiveRecursively(false);
tut3.gameObject.SetActiveRecursively(false);
tut4.gameObject.SetActiveRecursively(true);
}
}
