/*
 * Shows the player's saved clip total, read under the player name plus totalClips, against
 * gameTotal, as in 12/50.
 */
using System;
using UnityEngine;
using InControl;

[Serializable]
public class worldTotals : MonoBehaviour {

public int PaperClipsTotal;
public TextMesh PaperClipsTotalGUI;
public int gameTotal = 50;

public void Start () {
PaperClipsTotal = PlayerPrefs.GetInt(PlayerPrefs.GetString("player") + "totalClips");
PaperClipsTotalGUI.text=""+PaperClipsTotal+"/"+gameTotal;
		}
}
