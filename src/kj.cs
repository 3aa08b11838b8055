/*
 * Sets up one level-select button from saved PlayerPrefs and starts that level when pressed.
 * loadCrap shows locked art if the highest beaten level is below required. It also shows the saved
 * point score, the collected count out of 3 and a matching paperclip texture, and Start runs it
 * twice, 2 s apart. levelButton writes the launch settings to PlayerPrefs and, if jigTotal also
 * meets requirement, starts levelControl.levelLoad.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class kj : MonoBehaviour
{
	public string gotoLevel;
	public int required;
	
	public GameObject enterButton;
	public GameObject enterButton2;
	public GameObject enterButton3;
	public GameObject enterButton4;
	public GameObject enterButton5;
	
	public bool oct;
	
	public GameObject sorry;
	public TextMesh keysGUI;
	public TextMesh scoreGUI;
	public int blueDScore;
	public int blueCloud;
	public int stageHigh;
	public string lastLevel;
	public int requirement;
	public int jigTotal;
	public bool complete;
	public int unlokced;
	public GameObject lockart;
	public string level;
	public int bg = 1;
	public int controls = 1;
	public int cutscene;
	public levelControl levelControl;
	public int levelBeat;
	public int highestBeat;
	public int highestLocal;
	public int highestCloud;
	public GameObject paperClips;
	public Texture lockedArt;
	public Texture paperclips0;
	public Texture paperclips01;
	public Texture paperclips02;
	public Texture paperclips03;
	public GameObject PissingMeOff;
	public int vdayHud;
	
	public IEnumerator Start ()
	{
		loadCrap ();
		// The second pass picks up any PlayerPrefs values that changed during the wait.
		yield return new WaitForSeconds(2);
		loadCrap ();
	}
	
	public void OnDestroy ()
	{
	}
	
	public void loadCrap ()
	{
		highestBeat = PlayerPrefs.GetInt ("highestBeat");
		highestLocal = PlayerPrefs.GetInt ("highestLocal");
		highestCloud = PlayerPrefs.GetInt ("highestCloud");
		// The cloud count wins when it is at least as high, so 4 beaten and 6 cloud gives 6.
		if (highestCloud >= highestBeat)
			highestBeat = highestCloud;
		
		if (highestBeat < required)
		{
			GetComponent<Renderer>().material.mainTexture = lockedArt;
			paperClips.gameObject.SetActiveRecursively (false);
		}

		level = gotoLevel;
		
		jigTotal = PlayerPrefs.GetInt("jigTotal");
		blueCloud = PlayerPrefs.GetInt("jigCloud");
		blueDScore = PlayerPrefs.GetInt("jigscore" + level);
		
		if (blueCloud >= blueDScore)
			blueDScore = blueCloud;
		
		// The current value of stageHigh is the fallback when no score has been saved for this
		// level.
		stageHigh = PlayerPrefs.GetInt ("pointscore" + level, stageHigh);
		scoreGUI.text = string.Empty + stageHigh;
		keysGUI.text = blueDScore + "/3";
		
		unlokced = PlayerPrefs.GetInt("complete" + lastLevel);
		
		// Counts 0, 1 and 2 each have their own texture, while 3 or more share paperclips03.
		if (blueDScore == 0)
		{
		paperClips.gameObject.GetComponent<Renderer> ().material.mainTexture = paperclips0;
		}
		if (blueDScore == 1)
		{
		paperClips.gameObject.GetComponent<Renderer> ().material.mainTexture = paperclips01;
		}
		if (blueDScore == 2)
		{
		paperClips.gameObject.GetComponent<Renderer> ().material.mainTexture = paperclips02;
		}
		if (blueDScore >= 3)
		{
		paperClips.gameObject.GetComponent<Renderer> ().material.mainTexture = paperclips03;
		}
		
	}
	
	public void levelButton ()
	{
		// The settings are saved even if jigTotal then falls short of requirement, and in that
		// case no level loads.
		if (highestBeat >= required)
		{
			PlayerPrefs.SetString("gotoLevel", gotoLevel);
			PlayerPrefs.SetInt("cutscene", cutscene);
			PlayerPrefs.SetInt("background", bg);
			PlayerPrefs.SetInt("toggleButtons", controls);
			PlayerPrefs.SetInt("vdayHud", vdayHud);
			if (jigTotal >= requirement)
			{
				 StartCoroutine(levelControl.levelLoad());
			}
			
		}
	}
}
