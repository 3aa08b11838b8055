/*
 * Handles a hazard in modes chosen by flags. A bomb damages and shakes the camera by distance to
 * the object named dude. A snowball removes its parent with a puff after five seconds. Trigger
 * contacts hit baddies or breakable blocks and remove the parent.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class mineExposion : MonoBehaviour
{
	public bool bomb;
	public bool snowball;
	public int damage = 1;
	public GameObject cam2;
	public GameObject Parent;
	public GameObject poof;
	public bool mine;

	// Use this for initialization
	public IEnumerator Start ()
	{
		if(bomb){
			GameObject other = GameObject.Find("dude");
			cam2 = GameObject.Find("cam2");
			cameraWithYoffset camScript = cam2.GetComponent<cameraWithYoffset>();
				if (other)
				{
				float dist = Vector3.Distance(other.transform.position, transform.position);
				print ("Distance to other: " + dist);
					// Damage needs a distance of 4 or less and the camera shake 12 or less. A hit
					// at 3 units gets both, and one at 8 gets only the shake.
					if (dist <= 4)
					 {
					other.gameObject.BroadcastMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
					}
					if (dist <= 12){
					camScript.shake();
					}
				}
				
				if (other){
				other.gameObject.BroadcastMessage("breakBlock", SendMessageOptions.DontRequireReceiver);
				yield return new WaitForSeconds (1);
				}
				// With no dude object there is no wait, so the bomb is destroyed at once.
				Destroy(gameObject);
		}
	if(snowball){
	yield return new WaitForSeconds (5);
	Instantiate(poof, transform.position, transform.rotation);	
	Destroy(Parent);
	}
	}
	
	public IEnumerator OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("baddie"))
		{
		other.gameObject.BroadcastMessage("snowball", damage, SendMessageOptions.DontRequireReceiver);
		if(!mine)
		other.gameObject.BroadcastMessage("makeJump");
		// When the mine or snowball flag is set, touching a baddie removes the parent straight
		// away. Without either flag, the parent stays after the hit.
		if(mine){
		Instantiate(poof, transform.position, transform.rotation);
		Destroy(Parent);
		}
		if(snowball){
		Instantiate(poof, transform.position, transform.rotation);	
		Destroy(Parent);
		}
		}
		if(other.gameObject.CompareTag("breakBlock"))
		{
		other.gameObject.BroadcastMessage("breakBlock", SendMessageOptions.DontRequireReceiver);
			yield return new WaitForSeconds (1);
		Destroy(Parent);
		}
	}
}
