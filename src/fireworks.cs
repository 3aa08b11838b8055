/*
 * While enabled, spawns the any prefab at this position every repeatTime seconds, starting after
 * startTime. Disabling cancels the schedule, and re-enabling starts it again.
 */
using UnityEngine;

[System.Serializable]
public class fireworks : MonoBehaviour
{
	public GameObject any;
	
	public float startTime = 1;
	
	public float repeatTime = 3;
	
	public void OnEnable ()
	{
		InvokeRepeating("shootFirework", startTime, repeatTime);
	}
	
	public void OnDisable ()
	{
		CancelInvoke("shootFirework");
	}
	
	public void shootFirework ()
	{
		Instantiate(any, transform.position, Quaternion.identity);
	}
}
