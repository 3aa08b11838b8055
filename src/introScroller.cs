/*
 * Moves this object upward at scrollSpeed units per second while scroll is set, and clears scroll
 * 104 seconds after start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class introScroller : MonoBehaviour
{
	public int scrollSpeed = 5;
	public bool scroll;
	
	public IEnumerator Start ()
	{
		yield return new WaitForSeconds(4);
		yield return new WaitForSeconds(100);
		scroll = false;
	}
	
	public void FixedUpdate ()
	{
		if (scroll)
		{
			transform.position = this.transform.position + Vector3.up * scrollSpeed * Time.deltaTime;
		}
	}
}
