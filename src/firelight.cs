/*
 * Flickers the attached Light by setting a random intensity between minAngle and maxAngle once
 * every interval seconds.
 */
using UnityEngine;

[System.Serializable]
public class firelight : MonoBehaviour
{
	public float interval = 0.3f;
	
	public float minAngle = 10;
	
	public float maxAngle = 90;
	private float timeLeft;
	
	public void Update ()
	{
		timeLeft -= Time.deltaTime;
		if (timeLeft < 0)
		{
			timeLeft = interval;
			GetComponent<Light>().intensity = Random.Range(minAngle, maxAngle);
		}
	}
	
	public void Main ()
	{
		// Restarts the countdown at a full interval.
		timeLeft = interval;
	}
}
