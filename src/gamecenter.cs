/*
 * Holds empty score and achievement hooks, so each call does nothing.
 */
using UnityEngine;

[System.Serializable]
public class gamecenter : MonoBehaviour
{
	public void Start ()
	{
	}
	
	public void getScores ()
	{
	}
	
	public void getACH ()
	{
	}
	
	public void resetACH ()
	{
	}
	
	public void getScoresDD ()
	{
	}
}
