/*
 * Waits 2.5 seconds in total, then loads the scene named level100.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class gameCenterMac : MonoBehaviour
{
	public IEnumerator Start ()
	{
		yield return new WaitForSeconds(1);
		
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel("level100");
	}
	
	
}
