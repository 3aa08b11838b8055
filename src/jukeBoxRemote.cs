using UnityEngine;

[System.Serializable]
public class jukeBoxRemote : MonoBehaviour
{
	/// <summary>
	/// 0 skips the jukebox entirely. 1 to 10 pick that song, 100 picks silence, and any other value
	/// finds the jukebox but changes nothing.
	/// </summary>
	public int songNumber = 1;
	
	public void Awake ()
	{
		if (songNumber != 0)
		{
			// Needs an active object named "jukeBox" with the component, or the next lines throw.
			var activateSong = GameObject.Find ("jukeBox");
			var song = activateSong.GetComponent<jukeBox>();
			
			if (songNumber == 1)
				song.s1 ();
			
			if (songNumber == 2)
				song.s2 ();
			
			if (songNumber == 3)
				song.s3 ();
			
			if (songNumber == 4)
				song.s4 ();
			
			if (songNumber == 5)
				song.s5 ();
			
			if (songNumber == 6)
				song.s6 ();
			
			if (songNumber == 7)
				song.s7 ();
			
			if (songNumber == 8)
				song.s8 ();
			
			if (songNumber == 9)
				song.s9 ();
			
			if (songNumber == 10)
				song.s10 ();
			
			if (songNumber == 100)
				song.s100 ();
			
			
			
		}
		
	}
}
