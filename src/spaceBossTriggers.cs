/*
 * Trigger volume that runs spaceBoss actions when the miniBoss-tagged object enters. Each
 * Inspector flag is checked separately, so one trigger can face the boss, taunt and refill at
 * once.
 */
using System;
using InControl;
using UnityEngine;

[Serializable]
public class spaceBossTriggers : MonoBehaviour
{
	public  bool right;

	public  bool left;

	public  bool start;

	public  bool refill;

	public  spaceBoss bossScript;

	public  void Start ()
	{
	}

	public virtual void OnTriggerEnter ( Collider other  )
	{
		if (other.gameObject.CompareTag("miniBoss"))
		{
			if (right)
			{
				StartCoroutine(bossScript.faceRight());
			}
			if (left)
			{
				StartCoroutine(bossScript.faceLeft());
			}
			if (start)
			{
				bossScript.taunt();
			}
			if (refill)
			{
				Debug.Log("refill health");
				bossScript.refillHealth();
			}
		}
		// Only the refill flag also reacts to the Player tag.
		if (other.gameObject.CompareTag("Player") && refill)
		{
			Debug.Log("refill health");
			bossScript.refillHealth();
		}
	}

}
