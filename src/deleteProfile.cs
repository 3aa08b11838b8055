using UnityEngine;
using System.Collections;

/// <summary>
/// Clears one save slot: every key that the game saves under the slot's player name.
/// </summary>
[System.Serializable]
public class deleteProfile : MonoBehaviour
{
	public string player;

	static readonly string[] slotKeys = { "totalClips", "buttonTotal", "lives", "justBeat", "gameBeat", "currentWorld" };

	// The level ids that loadingScript knows.
	static readonly string[] levels = { "101", "102", "103", "104", "105", "201", "202", "203", "204", "205",
		"301", "302", "303", "304", "305", "401", "402", "403", "404", "501", "502", "503", "504", "505", "506",
		"601", "602", "603", "604", "605", "701", "702", "703", "704", "705", "801", "802", "803", "000", "1000" };

	public IEnumerator deletePlayer ()
	{
		foreach (string key in slotKeys)
			PlayerPrefs.DeleteKey(player + key);
		for (int world = 1; world <= 8; world++)
			PlayerPrefs.DeleteKey(player + "worldUnlocked" + world);
		foreach (string level in levels)
		{
			PlayerPrefs.DeleteKey(player + "clipsLevel" + level);
			PlayerPrefs.DeleteKey(player + "pointscore" + level);
			PlayerPrefs.DeleteKey(player + "BN" + level);
		}
		yield return null;
	}
}
