/*
 * On player contact, plays the fader's quickFadeOut and quickFadeIn tween events when needsFade is
 * set, then waits half a second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class portal : MonoBehaviour
{
	public bool needsFade = true;
	public GameObject target;
	public AudioSource trasnportSound;
	public bool port1, port2, port3, port4, port5, port6;

	public GameObject fader;
	
	void Start()
	{
	target = GameObject.Find("dude");

	fader = GameObject.Find("Fader");
	}
	
	IEnumerator OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("Player"))
		{
			if(needsFade)
			{
				// Both tween events are started in the same frame.
				iTweenEvent.GetEvent(fader,"quickFadeOut").Play();
				iTweenEvent.GetEvent(fader,"quickFadeIn").Play();
			}
            yield return new WaitForSeconds(0.5f);
			
		}
	}
	

	
	
}
