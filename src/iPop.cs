/*
 * Holds a bubble reference, and Start does nothing.
 */
using UnityEngine;

[System.Serializable]
public class iPop : MonoBehaviour
{
	public GameObject bubble;
	
	public void Start ()
	{
		
	}
}
