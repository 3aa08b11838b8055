/*
 * On the first player touch, starts the shake and fall tweens on fallPlat, can play a sound, and
 * can start the crumble script's delayed destruction.
 */
using UnityEngine;

[System.Serializable]
public class platFormFalling : MonoBehaviour
{
	public GameObject fallPlat;
	public bool destroyAfter;
	public platBossCrumble destroyScript;
	public AudioSource shakeSound;
	public bool needsSound;
	public bool canTrigger = true;
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("Player") && canTrigger)
		{
		// Cleared first, so any later touch does nothing.
		canTrigger = false;
		iTweenEvent.GetEvent(fallPlat,"shake").Play();
		if(needsSound)shakeSound.Play();
		iTweenEvent.GetEvent(fallPlat,"fall").Play();
		if(destroyAfter)StartCoroutine(destroyScript.manualDestroy());//make sure to attach it
		
		}
	}
}
