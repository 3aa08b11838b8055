/*
 * Asks the runnerController to spawn only the first time a Player-tagged collider enters this
 * trigger, because canSpawn then stays false.
 */
using UnityEngine;

[System.Serializable]
public class endlessLoader : MonoBehaviour
{
	public runnerController spawner;
	public bool canSpawn = true;

	public void Start ()
	{
		
	}

	public void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.CompareTag ("Player") && canSpawn)
		{
			
			
			spawner.spawn ();
			 canSpawn = false;
		}
	}
}
