/*
 * Forwards menu up and down presses by sending StateUp or StateDown to the object named
 * UI_OverWorldMenu.
 */
using UnityEngine;

[System.Serializable]
public class overWorldLink : MonoBehaviour
{

public GameObject overworldScript;

	
	// Use this for initialization
	void Start ()
	{

		
	}
	public void callUp()
	{

	// The menu object is looked up by name on every call rather than being kept from Start.
	overworldScript = GameObject.Find("UI_OverWorldMenu");
	overworldScript.SendMessage("StateUp");
	}

	public void callDown()
	{

	overworldScript = GameObject.Find("UI_OverWorldMenu");
	overworldScript.SendMessage("StateDown");
	}
	
}
