using UnityEngine;
using System.Collections;

[System.Serializable]
public class platformSpawner : MonoBehaviour
{

public GameObject platform;
public bool canSpawn = true;
public int timeToSpawn = 4;
	// Use this for initialization
	void Start ()
	{
	Instantiate(platform, transform.position, transform.rotation);

	}


	
	 /// <summary>
	 /// Only one respawn can be waiting at a time. The first platform comes from Start, and each
	 /// later one appears timeToSpawn seconds after the player enters.
	 /// </summary>
	 IEnumerator OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("Player") && canSpawn)
		{
		
		canSpawn = false;
		yield return new WaitForSeconds(timeToSpawn);//could do coroutines all day came out shit
		Instantiate(platform, transform.position, transform.rotation);	
		canSpawn = true;
		}
	}
	
}
