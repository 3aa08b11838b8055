/*
 * Plays the moveIn tween on this object each time it is enabled, the first time included.
 */
using UnityEngine;
[System.Serializable]
public class menuMover : MonoBehaviour
{
	public void OnEnable()
	{
	iTweenEvent.GetEvent(gameObject, "moveIn").Play();
	}
}
