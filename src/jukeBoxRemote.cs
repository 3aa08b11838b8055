/*
 * On scene load, finds the persistent object named jukeBox and calls the switch method that
 * matches songNumber. Values 1 to 10 select that song, 100 silences all, and 0 does nothing.
 */
using UnityEngine;

[System.Serializable]
public class jukeBoxRemote : MonoBehaviour
{
	public int songNumber = 1;
	
	public void Awake ()
	{
		if (songNumber != 0)
		{
			var jukeBoxObject = GameObject.Find ("jukeBox");
			var jukeBoxScript = jukeBoxObject.GetComponent<jukeBox>();
			
			// Any other nonzero value still looks up the jukebox but calls no method, so the
			// current song keeps playing.
			if (songNumber == 1)
				jukeBoxScript.s1 ();
			
			if (songNumber == 2)
				jukeBoxScript.s2 ();
			
			if (songNumber == 3)
				jukeBoxScript.s3 ();
			
			if (songNumber == 4)
				jukeBoxScript.s4 ();
			
			if (songNumber == 5)
				jukeBoxScript.s5 ();
			
			if (songNumber == 6)
				jukeBoxScript.s6 ();
			
			if (songNumber == 7)
				jukeBoxScript.s7 ();
			
			if (songNumber == 8)
				jukeBoxScript.s8 ();
			
			if (songNumber == 9)
				jukeBoxScript.s9 ();
			
			if (songNumber == 10)
				jukeBoxScript.s10 ();
			
			if (songNumber == 100)
				jukeBoxScript.s100 ();
			
			
			
		}
		
	}
}
