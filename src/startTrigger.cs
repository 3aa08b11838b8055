/*
 * When a Player-tagged collider enters, sends levelSpawn to that object; no error is raised if
 * nothing handles it.
 */
using System;
using UnityEngine;

[Serializable]
public class startTrigger : MonoBehaviour
{
	public virtual void OnTriggerEnter ( Collider other  )
	{
		if (other.gameObject.CompareTag("Player"))
		{
			other.gameObject.SendMessage("levelSpawn", SendMessageOptions.DontRequireReceiver);
		}
	}

}
