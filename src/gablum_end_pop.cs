/*
 * After timeTillPop seconds, hides the Gablum object and its children, then shows the poof and guy
 * objects, swapping one figure for the other.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class gablum_end_pop : MonoBehaviour
{
	public GameObject Gablum;
	public GameObject guy;
	public GameObject poof;
	public float timeTillPop = 1.1f;
	
	public IEnumerator Start ()
	{
		yield return new WaitForSeconds(timeTillPop);
		Gablum.gameObject.SetActiveRecursively (false);
		poof.gameObject.SetActiveRecursively (true);
		guy.gameObject.SetActiveRecursively (true);
	}
}
