/*
 * Keeps ten song objects alive across scene loads and switches which one is active. Each sN method
 * activates song N and deactivates the other nine, and s100 deactivates all ten. Only the active
 * object and its children stay enabled, so if each song object carries its own audio, one plays at
 * a time. jukeBoxRemote chooses the method from its songNumber when a scene loads.
 */
using UnityEngine;

[System.Serializable]
public class jukeBox : MonoBehaviour
{
	/// <summary>
	/// All ten slots must be assigned in the inspector, because every switch method dereferences
	/// each of them.
	/// </summary>
	public GameObject song1;
	public GameObject song2;
	public GameObject song3;
	public GameObject song4;
	public GameObject song5;
	public GameObject song6;
	public GameObject song7;
	public GameObject song8;
	public GameObject song9;
	public GameObject song10;
	
	public void Awake ()
	{
		// Keeps this object through scene loads so the music carries across levels, and
		// jukeBoxRemote finds it by the name jukeBox in each new scene.
		DontDestroyOnLoad(gameObject);
	}
	
	/// <summary>
	/// Activates song1 and deactivates the rest. SetActiveRecursively sets the active flag on every
	/// child as well as the root.
	/// </summary>
	public void s1 ()
	{
		// If the same object sits in two slots, the later call in this sequence decides its state,
		// so here it would end up inactive.
		song1.gameObject.SetActiveRecursively(true);
		song2.gameObject.SetActiveRecursively(false);
		song3.gameObject.SetActiveRecursively(false);
		song4.gameObject.SetActiveRecursively(false);
		song5.gameObject.SetActiveRecursively(false);
		song6.gameObject.SetActiveRecursively(false);
		song7.gameObject.SetActiveRecursively(false);
		song8.gameObject.SetActiveRecursively(false);
		song9.gameObject.SetActiveRecursively(false);
		song10.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Same pattern with song2 left active, and every switch method runs the calls in order from
	/// slot 1 to slot 10.
	/// </summary>
	public void s2 ()
	{
		song1.gameObject.SetActiveRecursively(false);
		song2.gameObject.SetActiveRecursively(true);
		song3.gameObject.SetActiveRecursively(false);
		song4.gameObject.SetActiveRecursively(false);
		song5.gameObject.SetActiveRecursively(false);
		song6.gameObject.SetActiveRecursively(false);
		song7.gameObject.SetActiveRecursively(false);
		song8.gameObject.SetActiveRecursively(false);
		song9.gameObject.SetActiveRecursively(false);
		song10.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Leaves only song3 active, which is what songNumber 3 in jukeBoxRemote selects.
	/// </summary>
	public void s3 ()
	{
		song1.gameObject.SetActiveRecursively(false);
		song2.gameObject.SetActiveRecursively(false);
		song3.gameObject.SetActiveRecursively(true);
		song4.gameObject.SetActiveRecursively(false);
		song5.gameObject.SetActiveRecursively(false);
		song6.gameObject.SetActiveRecursively(false);
		song7.gameObject.SetActiveRecursively(false);
		song8.gameObject.SetActiveRecursively(false);
		song9.gameObject.SetActiveRecursively(false);
		song10.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Leaves only song4 active, for songNumber 4.
	/// </summary>
	public void s4 ()
	{
		song1.gameObject.SetActiveRecursively(false);
		song2.gameObject.SetActiveRecursively(false);
		song3.gameObject.SetActiveRecursively(false);
		song4.gameObject.SetActiveRecursively(true);
		song5.gameObject.SetActiveRecursively(false);
		song6.gameObject.SetActiveRecursively(false);
		song7.gameObject.SetActiveRecursively(false);
		song8.gameObject.SetActiveRecursively(false);
		song9.gameObject.SetActiveRecursively(false);
		song10.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Leaves only song5 active, for songNumber 5.
	/// </summary>
	public void s5 ()
	{
		song1.gameObject.SetActiveRecursively(false);
		song2.gameObject.SetActiveRecursively(false);
		song3.gameObject.SetActiveRecursively(false);
		song4.gameObject.SetActiveRecursively(false);
		song5.gameObject.SetActiveRecursively(true);
		song6.gameObject.SetActiveRecursively(false);
		song7.gameObject.SetActiveRecursively(false);
		song8.gameObject.SetActiveRecursively(false);
		song9.gameObject.SetActiveRecursively(false);
		song10.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Leaves only song6 active, for songNumber 6.
	/// </summary>
	public void s6 ()
	{
		song1.gameObject.SetActiveRecursively(false);
		song2.gameObject.SetActiveRecursively(false);
		song3.gameObject.SetActiveRecursively(false);
		song4.gameObject.SetActiveRecursively(false);
		song5.gameObject.SetActiveRecursively(false);
		song6.gameObject.SetActiveRecursively(true);
		song7.gameObject.SetActiveRecursively(false);
		song8.gameObject.SetActiveRecursively(false);
		song9.gameObject.SetActiveRecursively(false);
		song10.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Leaves only song7 active, for songNumber 7.
	/// </summary>
	public void s7 ()
	{
		song1.gameObject.SetActiveRecursively(false);
		song2.gameObject.SetActiveRecursively(false);
		song3.gameObject.SetActiveRecursively(false);
		song4.gameObject.SetActiveRecursively(false);
		song5.gameObject.SetActiveRecursively(false);
		song6.gameObject.SetActiveRecursively(false);
		song7.gameObject.SetActiveRecursively(true);
		song8.gameObject.SetActiveRecursively(false);
		song9.gameObject.SetActiveRecursively(false);
		song10.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Leaves only song8 active, for songNumber 8.
	/// </summary>
	public void s8 ()
	{
		song1.gameObject.SetActiveRecursively(false);
		song2.gameObject.SetActiveRecursively(false);
		song3.gameObject.SetActiveRecursively(false);
		song4.gameObject.SetActiveRecursively(false);
		song5.gameObject.SetActiveRecursively(false);
		song6.gameObject.SetActiveRecursively(false);
		song7.gameObject.SetActiveRecursively(false);
		song8.gameObject.SetActiveRecursively(true);
		song9.gameObject.SetActiveRecursively(false);
		song10.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Leaves only song9 active, for songNumber 9.
	/// </summary>
	public void s9 ()
	{
		song1.gameObject.SetActiveRecursively(false);
		song2.gameObject.SetActiveRecursively(false);
		song3.gameObject.SetActiveRecursively(false);
		song4.gameObject.SetActiveRecursively(false);
		song5.gameObject.SetActiveRecursively(false);
		song6.gameObject.SetActiveRecursively(false);
		song7.gameObject.SetActiveRecursively(false);
		song8.gameObject.SetActiveRecursively(false);
		song9.gameObject.SetActiveRecursively(true);
		song10.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Leaves only song10 active, for songNumber 10.
	/// </summary>
	public void s10 ()
	{
		song1.gameObject.SetActiveRecursively(false);
		song2.gameObject.SetActiveRecursively(false);
		song3.gameObject.SetActiveRecursively(false);
		song4.gameObject.SetActiveRecursively(false);
		song5.gameObject.SetActiveRecursively(false);
		song6.gameObject.SetActiveRecursively(false);
		song7.gameObject.SetActiveRecursively(false);
		song8.gameObject.SetActiveRecursively(false);
		song9.gameObject.SetActiveRecursively(false);
		song10.gameObject.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Turns every song off for silence. jukeBoxRemote calls this for songNumber 100, while 0 skips
	/// the jukebox entirely.
	/// </summary>
	public void s100 ()
	{
		song1.gameObject.SetActiveRecursively(false);
		song2.gameObject.SetActiveRecursively(false);
		song3.gameObject.SetActiveRecursively(false);
		song4.gameObject.SetActiveRecursively(false);
		song5.gameObject.SetActiveRecursively(false);
		song6.gameObject.SetActiveRecursively(false);
		song7.gameObject.SetActiveRecursively(false);
		song8.gameObject.SetActiveRecursively(false);
		song9.gameObject.SetActiveRecursively(false);
		song10.gameObject.SetActiveRecursively(false);
	}

}
