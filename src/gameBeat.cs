/*
 * Reads the current player name from PlayerPrefs. If that player's "gameBeat" key holds 1, it
 * deactivates every object in beatStuff, and a missing key reads as 0.
 */
using UnityEngine;

[System.Serializable]
public class gameBeat : MonoBehaviour
{
	public string player;
	public int beat;
	public GameObject[] beatStuff;
	
	public void Start ()
	{
		player = PlayerPrefs.GetString("player");
		beat = PlayerPrefs.GetInt(player + "gameBeat");
		if (beat == 1)
		{
			foreach (GameObject item in beatStuff)
			{
				item.SetActive(false);
			}
		}
	}
}
