/*
 * On start, moves this object to the closeLocation transform's position.
 */
using System;
using UnityEngine;
using InControl;

[Serializable]
public class tutCloseButton : MonoBehaviour {

public Transform closeLocation;

public void Start () {
transform.position=closeLocation.transform.position;
}
}
