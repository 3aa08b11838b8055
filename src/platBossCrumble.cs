/*
 * Removes a platform after a delay of seconds in one of three ways: on its own at start, when
 * something tagged destroyer enters its trigger, or when another script starts manualDestroy. The
 * last two can spawn a poof first.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class platBossCrumble : MonoBehaviour
{
public float seconds = 1;
public bool canpoof;
public bool canCrumble;
public GameObject poof;
public GameObject block;
public GameObject crumbleParts;
public bool manaulDestruction;

	// Use this for initialization
	IEnumerator Start ()
	{
		if(manaulDestruction)
		{//needed for boss destroy from larger boss script
		yield return new WaitForSeconds(seconds);
		Destroy(this.gameObject);
		}
		
	}

	IEnumerator OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("destroyer"))
		{
		iTweenEvent.GetEvent(block,"shake").Play();
		if(canCrumble){
		crumbleParts.gameObject.SetActiveRecursively(true);
		// Unparenting keeps the crumble pieces in the scene when this object is destroyed below.
		crumbleParts.gameObject.transform.parent = null;
		}
		yield return new WaitForSeconds(seconds);
		if(canpoof){
		Instantiate(poof, transform.position, transform.rotation);
		}
		Destroy(this.gameObject);
		}
		
	}
	/// <summary>
	/// platFormFalling starts this through its own StartCoroutine, so the wait runs on that
	/// component.
	/// </summary>
	public IEnumerator manualDestroy()
	{
		yield return new WaitForSeconds(seconds);
		if(canpoof){
		Instantiate(poof, transform.position, transform.rotation);
		}
		Destroy(this.gameObject);
	}
}
