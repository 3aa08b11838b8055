using UnityEngine;

/// <summary>
/// Sends flight messages to objects tagged "baddie".
/// </summary>
[System.Serializable]
public class flightTrigger : MonoBehaviour
{
//This script should be attached to an invisible object that contains a collider that is set to "IsTrigger".
	public bool flyRight;
	public bool flyLeft;
	
	public void OnTriggerEnter (Collider other)
	{
//This will only run if the object that runs into the object with this script has the "baddie" tag
		if(other.gameObject.CompareTag ("baddie"))
		{
//The following lines send the "flyRight" or "flyLeft" message to the object that entered the trigger
			if (flyRight)other.gameObject.SendMessage("flyRight", SendMessageOptions.DontRequireReceiver);
			// If both flags are set, both messages go out, flyRight first.
			if (flyLeft)other.gameObject.SendMessage("flyLeft", SendMessageOptions.DontRequireReceiver);
		}
	}
}
