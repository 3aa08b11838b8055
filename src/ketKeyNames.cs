/*
 * Stores and logs the typed text when called in a frame where any key went down.
 */
using UnityEngine;

[System.Serializable]
public class ketKeyNames : MonoBehaviour
{
	public string keyName;
	
	public void pressKey ()
	{
		if (Input.anyKeyDown)
		{
			keyName = Input.inputString;
			Debug.Log("You have pressed " + keyName);
		}
	}
}
