/*
 * When the Player enters, pops the switch art. After timeToBoom seconds it spawns the explosives
 * prefab twice, 0.2 s apart, at exPlacement, removes the TNT art, and destroys this trigger 4.5 s
 * later. In cinematic mode the same blast runs while the PlatformController on the object named
 * "dude" is driven through cutsceneRight and cutsceneEnd.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class explosivesTrigger : MonoBehaviour
{
	public GameObject exPlacement;
	public GameObject explosives;
	public bool cinematic;
	public GameObject target;
	public GameObject switchArt;
	public float timeToBoom = 2.5f;
	public bool tnt;
	public Animation animationTarget;
	public GameObject tntArt;
	
	public void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.CompareTag ("Player"))
		{
			if (!cinematic)
			{
				iTweenEvent.GetEvent(switchArt, "pop").Play();
				StartCoroutine_Auto (blast ());
			}
			
			// The non-cinematic branch leaves cinematic unchanged, so exactly one branch runs for
			// each entry.
			if (cinematic)
			StartCoroutine_Auto (cutscene ());
		}
	}
	
	public IEnumerator blast ()
	{
		yield return new WaitForSeconds(timeToBoom);
		Instantiate(explosives, exPlacement.gameObject.transform.position, exPlacement.gameObject.transform.rotation);
		Destroy(tntArt);
		
		yield return new WaitForSeconds(0.2f);
		
		Instantiate(explosives, exPlacement.gameObject.transform.position, exPlacement.gameObject.transform.rotation);
		
		yield return new WaitForSeconds(4.5f);
		
		Destroy(gameObject);
	}
	
	public IEnumerator cutscene ()
	{
		iTweenEvent.GetEvent(switchArt, "pop").Play();
		StartCoroutine_Auto (blast ());
		
		target = GameObject.Find ("dude");
		PlatformController jumpScript = target.GetComponent<PlatformController>();
		
		yield return new WaitForSeconds(0.5f);
		
		jumpScript.cutsceneRight();
		// Clearing cinematic sends any later Player entry down the plain blast path.
		cinematic = false;
		
		yield return new WaitForSeconds(4);
		
		jumpScript.cutsceneEnd();
	}
}
