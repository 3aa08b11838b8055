/*
 * Plays breakSound whenever this object enters a trigger with a breakBlock-tagged object.
 */
using UnityEngine;

[System.Serializable]
public class footsteps : MonoBehaviour
{
	public AudioSource breakSound;
	
	public void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.CompareTag ("breakBlock"))
			breakSound.Play ();
	}
}
