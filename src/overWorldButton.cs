using UnityEngine;
using System.Collections;

[System.Serializable]
public class overWorldButton : MonoBehaviour
{
		
	// public vars//////////////////////////////////////////////	
	public string gotoLevel;
	public string levelName;
	public GameObject levelText;
	
	public GameObject totalClipsGUI;
	
	public bool buttonDown;

	public TextMesh keysGUI;
	public TextMesh scoreGUI;
	public TextMesh clipsNeededGUI;
	
	public int paperClips;//level clips
	public int totalPaperClips;//total Clips
	public int paperClipsRequired;
	public int stageHigh;
	
	public GameObject lightsAll;
	
	public bool canLoad;
	public string level;
	public int bg = 1;
	public int lighting = 1;
	public int cutscene;
	
	public int currentWorld = 1;
	
	public levelControl levelControl;
	
	public GameObject paperClipsArt;
	
	public GameObject[] lockedDisable;
	public Texture lockedArt;
	public Texture paperclips0,paperclips01,paperclips02,paperclips03;
	
	public int vdayHud;
	
	public GameObject[] lights;
	
	public ParticleSystem particleClips;
	public string justBeat;
	public string thisButton;
	public int gotButton;
	
	public GameObject button;
	public GameObject UiTitleBar;//ui named in each world
	
	public string player;
	
	public int setBonusMode = 0;
	
	
	
	
	// functions/////////////////////////////////////////
	public AudioSource clickSound;
		
	public GameObject enterButton;
	public GameObject enterButtonLoc;//empty to tell it where it should be
	
	void  Start ()
	{

		player = PlayerPrefs.GetString("player");
		
		
	loadCrap();
	
	}
	


	void loadCrap()
	{
//settings
	level = gotoLevel;

//tell me my total clips		
	totalPaperClips = PlayerPrefs.GetInt(player+"totalClips");//get the total level clips
	totalClipsGUI = GameObject.Find("clipTotal");
	UiTitleBar = GameObject.Find("levelBar");//	needs to be different for each world
	// The total clip label is found by name in the scene, so every overworld scene needs an object
	// called "clipTotal" with a TextMesh.
	totalClipsGUI.GetComponent<TextMesh>().text = "x "+totalPaperClips;



//Level lock and set stats
	paperClips = PlayerPrefs.GetInt(player+"clipsLevel"+level);
	stageHigh = PlayerPrefs.GetInt(player+"pointscore"+level);
	totalClipsGUI.GetComponent<TextMesh>().text = "x "+totalPaperClips;
	
//"justbeatit"
	justBeat = PlayerPrefs.GetString(player+"justBeat");


//bonus mode View
thisButton ="BN"+level;
gotButton = PlayerPrefs.GetInt(player+thisButton);
// A stored value of 0, which is also what GetInt returns for a key never saved, means the bonus
// button is not earned yet, so it is tinted pale blue and made mostly transparent.
if(gotButton == 0)
{
	Color buttonColor = button.transform.GetComponent<Renderer>().material.color;
	buttonColor.r = 0.5f;
	buttonColor.g = 0.7f;
	buttonColor.b = 1;
	buttonColor.a = 0.3f;
	button.transform.GetComponent<Renderer>().material.color = buttonColor;
}


// The level is locked only while the total is strictly below the requirement; for example 12 clips
// against 12 required unlocks it.
if(totalPaperClips < paperClipsRequired)//we dont fucking got enough baby
{
	gameObject.GetComponent<Renderer>().material.mainTexture = lockedArt;
	
	
	lightsAll.SetActive(false);	
	//set local variable as high Score
	
	stageHigh = PlayerPrefs.GetInt(string.Empty);
	//set text 
	clipsNeededGUI.text = "x"+paperClipsRequired;
	
	//set score
	scoreGUI.text = "Locked";
	
}
else
{
	//nevermind
	clipsNeededGUI.text = string.Empty;
	//disable all child lock crap
	foreach(GameObject go in lockedDisable){
    // Unlocked levels hide every object listed in lockedDisable, so lock icons and their text must
    // be added to that array.
    go.SetActive(false);
	}
	//set and show score
	scoreGUI.text = string.Empty+stageHigh;
	
}
// The level just beaten skips the direct clip display and plays the delayed effect instead, which
// calls showClips itself after two seconds.
if(justBeat != level)showClips();//turn off crap for just beat level	
if(justBeat == level)StartCoroutine(beatLevelEffects());//animate cutscene of gaining clip
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("Player"))
		{
			levelText = GameObject.Find("levelName");
			foreach(GameObject go in lights){
	    	go.SetActive(true);
			}
			iTweenEvent.GetEvent(UiTitleBar,"moveOn").Play();

		// These values are written only for unlocked levels, so a locked level never replaces the
		// settings the level loader reads.
		if(totalPaperClips >= paperClipsRequired)
		{
				//save shit ruturn back to level
		PlayerPrefs.SetString("gotoLevel",gotoLevel);
		PlayerPrefs.SetInt("cutscene",cutscene);
		PlayerPrefs.SetInt("background",bg);
		PlayerPrefs.SetInt("lighting",lighting);
		PlayerPrefs.SetInt("vdayHud",vdayHud);
		PlayerPrefs.SetInt("bonusMode",setBonusMode);
		PlayerPrefs.SetInt(player+"currentWorld",currentWorld);//display correct nav
		PlayerPrefs.SetString("onLevelName",levelName);//display correct nav
		canLoad = true;
		levelText.GetComponent<TextMesh>().text = levelName+"\n Touch Here to Enter!";
		clickSound.Play();

		// The enter button is moved to the title bar position each time the player arrives, rather
		// than having a fixed place.
		enterButtonLoc = GameObject.Find("levelBar");
		enterButton.SetActive(true);
		enterButton.transform.position = enterButtonLoc.transform.position;

		}
		if(totalPaperClips < paperClipsRequired)
		{
		levelText.GetComponent<TextMesh>().text = "Locked: \n"+paperClipsRequired+" paper clips required!";
		}
		
		
		}
		
	}
	/// <summary>
	/// This runs for any collider that leaves, not only the player, and it always clears canLoad
	/// and hides the enter button.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		enterButton.SetActive(false);
		foreach(GameObject go in lights){
    	go.SetActive(false);
		}
		
		levelText = GameObject.Find("levelName");
		iTweenEvent.GetEvent(UiTitleBar,"moveOff").Play();
		canLoad = false;
		levelText.GetComponent<TextMesh>().text = string.Empty;
		PlayerPrefs.SetInt("overworld",1);//so we take off hud stuf
		
		clickSound.Play();
	}
	public void loadGameLevel()
	{//esite function for challenge button
		// The overworld flag is cleared even when canLoad is false and nothing loads.
		PlayerPrefs.SetInt("overworld",0);//turn overworld off we loading
		if(canLoad)//only when were near a button should we load
		receivePurchaseStatus();
		
	}
	public void receivePurchaseStatus()
	{//ad shit
		
		// A stored value of 0, or no key at all, means ads are shown before loading.
		int adFree = PlayerPrefs.GetInt("rMvDsWnD");

		if(adFree == 0)
		{
		GameObject ad = GameObject.Find("adManager");
		// With no ad manager in the scene, the level loads straight away, so play never waits on
		// an ad.
		if(ad != null)
		ad.SendMessage("ShowAdThenLoad",gameObject, SendMessageOptions.DontRequireReceiver);
		else
		Application.LoadLevel("levelLoad");
		
		}
		else
		Application.LoadLevel("levelLoad");
	
	}
	/// <summary>
	/// The ad manager calls this by message once the ad finishes, because ShowAdThenLoad was sent
	/// this object.
	/// </summary>
	public void finishedAd()
	{//callback from fake ad shit
	Application.LoadLevel("levelLoad");
	}
	
	void Update()
	{

	// Every overworld button polls Y each frame, but only the one with canLoad set, meaning the
	// player is inside its trigger, goes on to load.
	if (Input.GetButtonDown("buttY") || InControl.InputManager.ActiveDevice.Action4.WasPressed)// Or Y button
	loadGameLevel();//esite function for challenge button
	}
	IEnumerator pressed()
	{//could use an animation mine i was leasy busy with other bugs
	buttonDown = true;
	yield return new WaitForSeconds(0.5f);
	buttonDown = false;
	}
	IEnumerator beatLevelEffects()
	{
	
	Debug.Log(" just finfhed Beating Level"+level);
	yield return new WaitForSeconds(2);
	particleClips.Play();
	iTweenEvent.GetEvent(paperClipsArt,"fadeIn").Play();

	showClips();
	
	}
	void showClips()
	{

	if(paperClips == 0)
	paperClipsArt.gameObject.GetComponent<Renderer>().material.mainTexture = paperclips0;

	if(paperClips == 1)
	paperClipsArt.gameObject.GetComponent<Renderer>().material.mainTexture = paperclips01;
	
	if(paperClips == 2)
	paperClipsArt.gameObject.GetComponent<Renderer>().material.mainTexture = paperclips02;

	// Three or more clips all use the full art, so counts above 3 never need a texture of their
	// own.
	if(paperClips >= 3 )
	paperClipsArt.gameObject.GetComponent<Renderer>().material.mainTexture = paperclips03;



	}
}
