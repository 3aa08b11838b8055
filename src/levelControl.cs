/*
 * Drives scene flow from values stored in PlayerPrefs. levelLoad fades out and opens the levelLoad
 * scene. That scene's Start waits and runs loadController to open the controls scene, and the
 * controls scene's Start calls loadGameLevel to add the chosen level on top. Start acts on the
 * name of the scene it finds itself in, so the same component does different steps in different
 * scenes. The keys gotoLevel, overworld and cutscene must be saved before this chain runs, and
 * several short methods just switch to a fixed scene.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class levelControl : MonoBehaviour
{
	public GameObject enterButton;
	public string gotoLevel;
	public int overWorld;
	public TextMesh levelText;
	public int cutscene;
	public int chapter;
	public string player;
	
	public void Awake(){
	player = PlayerPrefs.GetString("player");
	}

    public IEnumerator Start()
    {
		// The scaled waits below need a nonzero time scale, and a paused scene could have left it
		// at 0.
		Time.timeScale = 1.0f;
		cutscene = PlayerPrefs.GetInt ("cutscene");
		chapter = PlayerPrefs.GetInt ("chapter");
		if (Application.loadedLevelName == "levelLoad") {
			yield return new WaitForSeconds (1);
			StartCoroutine (loadController ());
		}
		
		if(Application.loadedLevelName == "controls")
			loadGameLevel();

		if(Application.loadedLevelName == "loadHub")
			loadHub();
		
		if(Application.loadedLevelName == "loadAfterLevel")
			loadHub();
		
		if(Application.loadedLevelName == "loadTitle"){
			yield return new WaitForSeconds (2);
			Application.LoadLevel("level100");
			KillLoader();
		}
		
		if(Application.loadedLevelName == "level100"){
		}

    }
	
	public void KillLoader(){
		GameObject loadObject = GameObject.Find("loadingstuff");
		loadObject.SendMessage("action");
	}
	
	/// <summary>
	/// Gravity is set here, one scene before the level is added, and stays in force for the scenes
	/// that follow.
	/// </summary>
	public IEnumerator loadController(){
	Physics.gravity = new Vector3(0, -20, 0);
	gotoLevel = PlayerPrefs.GetString("gotoLevel");
	yield return new WaitForSeconds (1);
	Application.LoadLevel("controls");
	}
	
	public void loadGameLevel()
	{
	gotoLevel = PlayerPrefs.GetString("gotoLevel");
	overWorld = PlayerPrefs.GetInt("overworld");
	// If overworld or cutscene hold any value other than 0 or 1, nothing is added. For example,
	// gotoLevel "203" with cutscene 1 adds the scene "level203cut" on top of the controls scene.
	if(overWorld == 0) 
	{
	if(cutscene == 1)
	Application.LoadLevelAdditive("level"+gotoLevel+"cut");
	if(cutscene == 0)
	Application.LoadLevelAdditive("level"+gotoLevel);
	}
	
	if(overWorld == 1) 
	{
	// Entering the overworld clears the saved checkpoint, just as levelLoad does.
	PlayerPrefs.SetInt("checkPointSave", 0);
	Application.LoadLevelAdditive("overWorld");
	}
	}
	
	public IEnumerator levelLoad()
	{
	GameObject fader = GameObject.Find("fader");
	iTweenEvent.GetEvent(fader, "fadeOut").Play();
	gotoLevel = PlayerPrefs.GetString("gotoLevel");
	PlayerPrefs.SetInt("checkPointSave", 0);
	// Pressed from the pause menu, time is at 0 and a scaled wait would never end, so it loads at once.
	if(Time.timeScale > 0)
	yield return new WaitForSeconds(1);
	Application.LoadLevel("levelLoad");
	}

	public void endLevel()
	{
	Application.LoadLevel("levelSelect");
	}
	
	public void backLevelSelect()
	{
	Application.LoadLevel("levelSelectNoMusic");
	}
	
	public void backTitle()
	{
	Application.LoadLevel("paperTitle");
	}
	
	public void level100()
	{
	Application.LoadLevel("level100");
	}
	
	public void loadHub()
	{
	// Marks the key complete1-0 as done, then returns to level100 one second later.
	PlayerPrefs.SetInt("complete1-0", 1);
	StartCoroutine (loadhub2 ());
	}

	public IEnumerator loadhub2()
	{
		yield return new WaitForSeconds (1);
		Application.LoadLevel("level100");
	}
	
	public void loadTitle()
	{
	Application.LoadLevel("soundTitle");
	}
	
	public void loadTitleNoSound()
	{
	Application.LoadLevel("soundTitle");
	}
	
	public void loadAfterLevel()
	{
	Application.LoadLevel("loadAfterLevel");
	}
	
	public void iCloudSync()
	{
	}
				
}
