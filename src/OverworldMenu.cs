using UnityEngine;

/// <summary>
/// The overworld's pause menu "UI_OverWorldMenu": paused while its object is active, showing one world
/// page at a time. state counts the pages from 1.
/// </summary>
[System.Serializable]
public class OverworldMenu : MonoBehaviour
{
	public bool paused;
	public int state = 1;
	public GameObject[] pages;

	public void OnEnable ()
	{
		paused = true;
	}

	public void OnDisable ()
	{
		paused = false;
	}

	public void remoteSet (int newState)
	{
		if (newState >= 1 && newState <= pages.Length)
		{
			state = newState;
			for (int page = 0; page < pages.Length; page++)
				pages[page].SetActive(page == state - 1);
		}
	}

	public void StateUp ()
	{
		remoteSet(state + 1);
	}

	public void StateDown ()
	{
		remoteSet(state - 1);
	}
}
