/*
 * While shown, stops the ezButtonsInGame on MenubuttonScrips from pausing; Cancel, Action2 or the
 * close button hide it, restore time and allow pausing again.
 */
using System;
using UnityEngine;
using InControl;

[Serializable]
public class tutorialPopup : MonoBehaviour {

public GameObject menuObject;
public ezButtonsInGame pauseScript;

public void OnEnable(){
		GameObject gameControl = GameObject.Find("MenubuttonScrips");
		ezButtonsInGame killTimeScript = gameControl.GetComponent<ezButtonsInGame>();
		killTimeScript.canPause=false;
}

public void Update(){
if(Input.GetButtonDown("Cancel")||InputManager.ActiveDevice.Action2.WasPressed){
close();
}
}

public void closeButton(){
close();
}

/// <summary>
/// Undoes what showing the popup and the tutorial trigger set: time scale and pausing.
/// </summary>
public void close(){
gameObject.SetActive(false);
Time.timeScale = 1;
GameObject gameControl = GameObject.Find("MenubuttonScrips");
ezButtonsInGame killTimeScript = gameControl.GetComponent<ezButtonsInGame>();
killTimeScript.canPause=true;
}
}
