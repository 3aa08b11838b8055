using UnityEngine;

/// <summary>
/// The in-game buttons on "MenubuttonScrips": pause stops time and shows the pause menu while canPause
/// allows it; resumeNoFade hides it and starts time again.
/// </summary>
[System.Serializable]
public class ezButtonsInGame : MonoBehaviour
{
	public bool canPause = true;
	public GameObject pauseMenuObject;

	public void pause ()
	{
		if (canPause)
		{
			Time.timeScale = 0;
			pauseMenuObject.SetActive(true);
		}
	}

	public void resumeNoFade ()
	{
		pauseMenuObject.SetActive(false);
		Time.timeScale = 1;
	}
}
