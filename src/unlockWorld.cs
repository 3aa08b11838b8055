/*
 * Marks a world unlocked for the current player in PlayerPrefs when the player enters, then has
 * the warp button re-check it.
 */
using System;
using UnityEngine;
using InControl;

[Serializable]
public class unlockWorld : MonoBehaviour {
/// <summary>
/// Awake reads the player name before Start builds the key from it.
/// </summary>
public void Awake () {
 player = PlayerPrefs.GetString("player");
}

public void Start () {
unlocked = PlayerPrefs.GetInt(player + "worldUnlocked" + world);
}

public string player;
public int world = 1;
public int unlocked;
public worldWarpButton gamePadScript;

public void OnTriggerEnter(Collider other) {
 if (other.gameObject.CompareTag("Player")) {
 	unlock();
 	} 
}

public void unlock () {
 	PlayerPrefs.SetInt(player + "worldUnlocked" + world, 1);
 	gamePadScript.unlock();
}
}
