using System;
using UnityEngine;
using InControl;

[Serializable]
public class mfiTurnon : MonoBehaviour {
public void OnEnable () {
// Runs only on enable, so a controller plugged in later is not noticed until the object is
// re-enabled.
string[] controllers = Input.GetJoystickNames();

	// Check whether array contains anything
	if (!connected && controllers.Length > 0){
		connected = true;
		Debug.Log("Connected");
		foreach (GameObject toggle in selector){
		toggle.SetActive(true);
		}
		
	// If it does not, then check if it already thinks it is connected
	// If so, change it to being disconnected
	}else if (connected && controllers.Length == 0){
		connected = false;
		Debug.Log("Disconnected");
		foreach (GameObject toggle in selector){
		toggle.SetActive(false);
		}
	}
}

public GameObject[] selector;
public bool connected = false;
}
