/*
 * Runs on the player object and keeps the run's score, collectibles, health, lives and end
 * screens, reading saved progress from PlayerPrefs and writing it back. Awake loads the player
 * name and level first, because every per-player key is built from those strings. Start then sets
 * up the HUD on a timed sequence. After that, pickup, damage and end messages each change shared
 * fields such as score, stageHigh, health, lives, takeDamage and dead, and refresh the matching
 * TextMesh. The face coroutines swap textures on the face objects alongside these events.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class scoreKeeper : MonoBehaviour
{
	/// <summary>
	/// Loaded from the "cutscene" key in Awake; any nonzero value keeps the game HUD hidden and
	/// silences the three startup pops.
	/// </summary>
	public	int 			cutscene;
	
    public	int 	    pasperClipsHigh;
	/// <summary>
	/// Read from "gotoLevel" and used as the suffix of the per-level keys "clipsLevel",
	/// "pointscore" and "BN", so it must be set before Start reads them.
	/// </summary>
	public	string 	    level	; // lose, managed by score
	
	/// <summary>
	/// Starts at 4, but only three pips exist, and fillHealth resets it to 3. From 4, a hit of 1
	/// leaves 3, so no pip is hidden on the first hit.
	/// </summary>
	public	int 	    health		= 4	; // lose, managed by score
	
	public	int 	    seconds		= 300;
    public	int 	    orbsEnd;
	public	TextMesh 	buttonsENDGUI;
	
	public	GameObject 	redSquare; // lose, managed by score
	
	/// <summary>
	/// Gate for ApplyDamage and OnDeath. Its default is false, and in this class only canTakeDamage
	/// and damageEffect set it true, so no hit lands until canTakeDamage is received.
	/// </summary>
	public	bool 		takeDamage	; // lose, managed by score

	/// <summary>
	/// The three health pips; damageLogic hides their renderers and fillHealth shows them again.
	/// </summary>
	public	GameObject 	health1; // lose, managed by score
	public	GameObject 	health2; // lose, managed by score
	public	GameObject 	health3; // lose, managed by score
	public	GameObject 	health4;

	/// <summary>
	/// loseLife plays when respawn finishes; lifeAdd plays on an extra life, and also when heart is
	/// taken at 3 or more health.
	/// </summary>
	public	ParticleSystem 	loseLife;
    public  ParticleSystem lifeAdd;

	/// <summary>
	/// Camera object that gets "Shake" on each hit and "dontFollow"/"follow" around a respawn.
	/// </summary>
	public	GameObject 	cam2; // lose, managed by score
	
	/// <summary>
	/// Shown by death; menuBossDeath is shown by bossEnd instead.
	/// </summary>
	public	GameObject[] 	menuDeath; // to display in ui
	public	GameObject[] 	menuBossDeath; // to display in ui

	/// <summary>
	/// Shown by beatLevelScoreKeeper; menuCompleteButtons are enabled last, after both the level
	/// and the bonus tallies.
	/// </summary>
	public	GameObject[] 	menulevelComplete; // to display in ui
	public	GameObject[] 	menuCompleteButtons; // to display in ui





	/// <summary>
	/// Loaded in Awake; 1 forces vdayHud off, and the HUD and startup pops appear only when this
	/// and cutscene are both 0.
	/// </summary>
	public	int		overWorld;
	/// <summary>
	/// Its canPause is cleared by every death and end screen so pausing can't cover the menus.
	/// </summary>
	public	ezButtonsInGame	GameButtonsMenu;
	
	public	GameObject 	HUDpaperclips;


	/// <summary>
	/// Set from setBonusMode in Start (0 false, 1 true, other values leave it alone); it sends a
	/// health-zero event to bonusEnd and makes death skip the normal death menu.
	/// </summary>
	public	bool 		bonusMode; // lose, managed by score
	public	int 		setBonusMode; // lose, managed by score

	public	GameObject 	nextButton;


	public	Texture 	dragonTotals; // lose, managed by score
	public	GameObject 	HUDhighScore; // lose, managed by score

    #region vday
    /// <summary>
    /// Hearts gathered via vheart; the count reaching exactly 20 opens the end door.
    /// </summary>
    public	int 		vdayHearts;

	public	TextMesh 	vdayHeartsGUI;

    #endregion

	/// <summary>
	/// Hidden in Start, shown 0.5 s later only outside the overworld and cutscenes, and hidden
	/// again by both tally screens.
	/// </summary>
	public	GameObject[] gameHud; // to display in ui
	
    /// <summary>
    /// Read only by death, where true skips the normal death handling.
    /// </summary>
    public	bool 		levelComplete; // lose, managed by score

	#region sounds

	public	GameObject 	deathParticle; // in game objects, managed by score
	public	AudioSource countSound; // in game sounds,managed by score
	public	AudioSource totalSound; // in game sounds,managed by score
	public	AudioSource collectPCSound; // in game sounds,managed by score
	public	AudioSource collectSound; // in game sounds,managed by score
	public	AudioSource diedSound; // in game sounds,managed by score
	public	AudioSource takeDamageSound; // in game sounds,managed by score
	public	AudioSource breakIce; // in game sounds,managed by score
	public	GameObject 	gameMusic; // in game objects, managed by score
	
	public  AudioSource  pop;
	public  AudioSource  slide;
    
    #endregion
	
    #region score
	
	/// <summary>
	/// Run score; every scoring method funnels through setScoreOnUI so both score labels stay in
	/// step.
	/// </summary>
	public	int 		score; // lose, managed by score
	public	int 		highscore; // lose, managed by score
	/// <summary>
	/// Saved best for this level, loaded from player+"pointscore"+level; setScoreOnUI lifts it to
	/// score, and the end tallies save it back.
	/// </summary>
	public	int 		stageHigh	; // lose, managed by score
	
	/// <summary>
	/// Persistent count under player+"totalClips", loaded in Awake and saved on every Present.
	/// </summary>
	public	int 		PaperClipsTotal; // lose, managed by score
	/// <summary>
	/// Saved per-level clip count under player+"clipsLevel"+level, raised by one on each Present.
	/// </summary>
	public	int 		levelClipScoreHigh; // lose, managed by score
	/// <summary>
	/// Clips picked up in this run; it picks the clip art (3 or more shows paperclips03) and fills
	/// the "n/3" label on the level-complete screen.
	/// </summary>
	public	int 		levelClipScore; // lose, managed by score
	public	int 		levelClipDbHighScore; // lose, managed by score


	
    /// <summary>
    /// Loaded in Start; a normal life is taken when health reaches 0, and each change is saved
    /// under player+"lives".
    /// </summary>
    public	int 		lives; // lose, managed by score
	/// <summary>
	/// Written to the saved lives by death, so the next load starts with this many.
	/// </summary>
	public	int 		livesDefault	= 5; // lose, managed by score

	public	TextMesh 	livesGUI; // lose, managed by score

	public	TextMesh 	finalScoreGUI; // lose, managed by score

	public	TextMesh 	stageHighGUI; // lose, managed by score

	public	TextMesh 	ClipCompleteGUI; // lose, managed by score

	public	TextMesh 	orbsGUI; // lose, managed by score
	public	TextMesh 	orbsBLACKGUI; // lose, managed by score
	
	public	TextMesh 	scoreGUI; // lose, managed by score
	public	TextMesh 	scoreBLACKGUI; // lose, managed by score
	
	public	TextMesh 	PaperClipsTotalGUI; // lose, managed by score


	public	GameObject 	paperClipsArt; // lose, managed by score
	public	Texture 	paperclips0; // lose, managed by score
	public	Texture 	paperclips01; // lose, managed by score
	public	Texture 	paperclips02; // lose, managed by score
	public	Texture 	paperclips03; // lose, managed by score

	
	/// <summary>
	/// Candy count for this run; each of the exact counts 100 through 700 in steps of 100 grants a
	/// life.
	/// </summary>
	public	int 		buttonsSilver	; // lose, managed by score
	
	public	GameObject 	orbScorePoof; // lose, managed by score
	
	public	bool 		isending	= true; // lose, managed by score
	
	

	/// <summary>
	/// Set the first time bonusEnd or bossEnd runs so they run once, and it stops damageEffect from
	/// reopening damage afterwards.
	/// </summary>
	public	bool 		dead		; // lose, managed by score
	
	public	GameObject  popTotal; // lose, managed by score
	public	GameObject  popKeys; // lose, managed by score
	public	GameObject  popOrbs; // lose, managed by score
	
	public	GameObject  damageParticle; // lose, managed by score
	
	public	GameObject 	saveWheel; // lose, managed by score
    #endregion
	
	
	public	int 		vdayHud;
    public	GameObject 	vdayHudObject;
	
	public 	pauseMenu pauseScriptAccess; // lose, managed by score

    public	int 		gotten;
    public	string 		thisLevel;

    /// <summary>
    /// Read from "checkPointSave" in Start and again in death; this class only stores it.
    /// </summary>
    public	int 		checkPointSave;

	public	GameObject 	fader;
	/// <summary>
	/// Player movement script; it gets the hurt hop, the noMoving freeze during respawn and
	/// cantMove at bonus end.
	/// </summary>
	public	PlatformController 	Controller;

	/// <summary>
	/// Key "BN"+level built at level end; gotButton holds its saved value, and only 0 or 1 get a
	/// label.
	/// </summary>
	public	string 	thisButton; // lose, managed by score
	public	int 	gotButton; // lose, managed by score
	public	TextMesh 	GoldButtonTotalGUI; // lose, managed by score
	
	public	GameObject 	completePoof; // lose, managed by score;
	public	GameObject 	hudParent; // lose, managed by score;
	public	string 	player;
	
	/// <summary>
	/// Set by isBossFight; respawn then asks every "baddie"-tagged object to refill its health.
	/// </summary>
	public	bool 	bossFight;
	public	GameObject[] 	bonusComplete; // lose, managed by score
	public	TextMesh 	buttonsBonusENDGUI; // lose, managed by score
	public	TextMesh 	finalScoreBONUSGUI; // lose, managed by score
	public	GameObject 	deathParticleBonus; // lose, managed by score
	/// <summary>
	/// Deactivated when the bonus run ends.
	/// </summary>
	public	GameObject[]  dudes; // lose, managed by score

	/// <summary>
	/// While true, ApplyDamage ignores every hit.
	/// </summary>
	public	bool inCin;
	
	/// <summary>
	/// Set by isFinalBoss; reaching zero health then takes a life and shows the boss screen instead
	/// of respawning.
	/// </summary>
	public	bool FinalBoss;

	#region facers
	/// <summary>
	/// Every face coroutine writes the same renderers, so when two overlap, whichever writes last
	/// sets the shown texture.
	/// </summary>
	public	GameObject[]	face;
	
	public	Texture 	faceSmile;
	public	Texture 	faceWink;
	public	Texture 	faceFrown;
	public	Texture 	faceNorm;
	public	Texture 	faceSuperHappy;
	public	Texture 	faceOMG;
	public	Texture 	faceJump;
	#endregion


	#region overworld
	/// <summary>
	/// The player name is read first because the totalClips key, and the keys built later in Start,
	/// are prefixed with it; Awake runs before Start, so Start sees player and level.
	/// </summary>
	public virtual void Awake(){
    player = PlayerPrefs.GetString("player");//this ones for current running level
    vdayHud = PlayerPrefs.GetInt("vdayHud");//this ones for current running level
    cutscene = PlayerPrefs.GetInt("cutscene");//this ones for current running level
    PaperClipsTotal = PlayerPrefs.GetInt(player + "totalClips");//this ones for current running level
    
    level = PlayerPrefs.GetString("gotoLevel");//this ones for level i am going to
    
	overWorld = PlayerPrefs.GetInt("overworld");//this ones for level i am going to
	setBonusMode = PlayerPrefs.GetInt("bonusMode");//this ones for level i am going to
	}
	
	#endregion
	
	
	/// <summary>
	/// Tells the "loadingstuff" object, if found, to run "action"; a missing receiver is not an
	/// error.
	/// </summary>
	public virtual void KillLoader(){ Debug.Log("kill the loader thing from scoreKeeper");
		GameObject loader = GameObject.Find("loadingstuff");
		if(loader) loader.SendMessage("action", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Setup is staged: HUD hidden at once, shown after 0.5 s, then the HUD parent slides in 1.5 s
	/// later, about 2 s after Start began.
	/// </summary>
	public virtual IEnumerator Start()
	{
		// Overworld wins over the saved vdayHud flag, so the valentine HUD neither plays nor stays
		// active there.
		if (overWorld == 1)vdayHud = 0;
		KillLoader();
		if (vdayHud == 1){iTweenEvent.GetEvent (vdayHudObject, "vdayHud").Play();}
		foreach (GameObject item in gameHud)item.SetActive(false);
		
		if (setBonusMode == 0) bonusMode = false;
		if (setBonusMode == 1) bonusMode = true;

		StartCoroutine(winkSmall());
		
		
		
		lives = PlayerPrefs.GetInt(player + "lives");
		// A missing key reads as 0, so a fresh player, or a saved 0, starts with 5 lives.
		if (lives == 0) lives = 5;
		livesGUI.text = "x" + lives;
		
		PaperClipsTotalGUI.text = "x" + PaperClipsTotal;
		
		checkPointSave = PlayerPrefs.GetInt("checkPointSave");
		
		levelClipScoreHigh = PlayerPrefs.GetInt(player + "clipsLevel" + level);

		// levelClipScore is 0 at load unless set on the object, so this normally shows
		// paperclips0.
		if (levelClipScore == 0) paperClipsArt.gameObject.GetComponent<Renderer>().material.mainTexture = paperclips0;
		if (levelClipScore == 1) paperClipsArt.gameObject.GetComponent<Renderer>().material.mainTexture = paperclips01;
		if (levelClipScore == 2) paperClipsArt.gameObject.GetComponent<Renderer>().material.mainTexture = paperclips02;
		if (levelClipScore >= 3) paperClipsArt.gameObject.GetComponent<Renderer>().material.mainTexture = paperclips03;
		
		
		StartCoroutine(startSounds());
		
		 // stageHigh is loaded before setScoreOnUI so the raise-to-score check compares against
		 // the saved best.
		 stageHigh = PlayerPrefs.GetInt(player + "pointscore" + level);

		setScoreOnUI();
		
		orbsGUI.text = ""+buttonsSilver;
		orbsBLACKGUI.text = ""+buttonsSilver;
		
		if(vdayHud == 0)vdayHudObject.gameObject.SetActiveRecursively (false);
		
		FadeLogic fadeScript = fader.GetComponent<FadeLogic>();
		StartCoroutine(fadeScript.fadeIn());
		
		yield return new WaitForSeconds(0.5f);

		if (overWorld == 0 && cutscene == 0)foreach (GameObject item in gameHud)item.SetActive(true);
		
		 // Looked up after the delay; death and end handlers test it before use, so it may be
		 // absent.
		 gameMusic = GameObject.Find("gameMusic");

				yield return new WaitForSeconds(1.5f);
			// Plays whether or not the HUD items were shown above.
			iTweenEvent.GetEvent (hudParent, "moveIn").Play();
		 
	}
	
	/// <summary>
	/// Three pops at about 1.5, 1.75 and 2.0 s, only in a normal level outside cutscenes.
	/// </summary>
	public virtual IEnumerator startSounds()
	{
		if (cutscene == 0 && overWorld == 0){
	    yield return new WaitForSeconds(1.5f);
	    pop.Play();
	    yield return new WaitForSeconds(0.25f);
	    pop.Play();
	    yield return new WaitForSeconds(0.25f);
	    pop.Play();		
	    yield return new WaitForSeconds(0.25f);
		}
		
	}
	
	/// <summary>
	/// OMG for 1 s, frown for 1 s, then normal; omg runs the same steps with a 2 s frown.
	/// </summary>
	public virtual IEnumerator frown()
	{
		Debug.Log("frown face");
		foreach (GameObject item in face)item.GetComponent<Renderer>().material.mainTexture = faceOMG;
        yield return new WaitForSeconds(1);
        foreach (GameObject item in face)item.GetComponent<Renderer>().material.mainTexture = faceFrown;
        yield return new WaitForSeconds(1);
        foreach (GameObject item in face)item.GetComponent<Renderer>().material.mainTexture = faceNorm;
        
	}
	
	public virtual IEnumerator jump()
	{
		Debug.Log("jump face");
		foreach (GameObject item in face)item.GetComponent<Renderer>().material.mainTexture = faceJump;
        yield return new WaitForSeconds(1.5f);
        foreach (GameObject item in face)item.GetComponent<Renderer>().material.mainTexture = faceNorm;
        
	}
	
	public virtual IEnumerator superHappy()
	{
		Debug.Log("super happy face");
		foreach (GameObject item in face)item.GetComponent<Renderer>().material.mainTexture = faceSuperHappy;
        yield return new WaitForSeconds(1);
        foreach (GameObject item in face)item.GetComponent<Renderer>().material.mainTexture = faceNorm;
	}
	  
	public virtual IEnumerator omg()
	{
		Debug.Log("omgface");
		foreach (GameObject item in face)item.GetComponent<Renderer>().material.mainTexture = faceOMG;
        yield return new WaitForSeconds(1);
        foreach (GameObject item in face)item.GetComponent<Renderer>().material.mainTexture = faceFrown;
        yield return new WaitForSeconds(2);
        foreach (GameObject item in face)item.GetComponent<Renderer>().material.mainTexture = faceNorm;
        
	}
	
	public virtual IEnumerator wink()
	{
		Debug.Log("wink face");
		foreach (GameObject item in face)item.GetComponent<Renderer>().material.mainTexture = faceWink;
        yield return new WaitForSeconds(0.3f);
        foreach (GameObject item in face)item.GetComponent<Renderer>().material.mainTexture = faceNorm;
        yield return new WaitForSeconds(0.5f);
        foreach (GameObject item in face)item.GetComponent<Renderer>().material.mainTexture = faceSuperHappy;
        yield return new WaitForSeconds(1);
        foreach (GameObject item in face)item.GetComponent<Renderer>().material.mainTexture = faceNorm;
        
	}
	
	/// <summary>
	/// Started from Start, so the wink shows 2 s into the level, then smile, then normal.
	/// </summary>
	public virtual IEnumerator winkSmall()
	{
		Debug.Log("wink face");
		yield return new WaitForSeconds(2);
		
		foreach (GameObject item in face)item.GetComponent<Renderer>().material.mainTexture = faceWink;
        yield return new WaitForSeconds(0.3f);
        foreach (GameObject item in face)item.GetComponent<Renderer>().material.mainTexture = faceSmile;
        yield return new WaitForSeconds(0.5f);
        foreach (GameObject item in face)item.GetComponent<Renderer>().material.mainTexture = faceNorm;
        
	}
		
/// <summary>
/// Moves this object to the object named "spawnPoint"; used by respawn.
/// </summary>
public virtual void  levelSpawn(){
GameObject spawner = GameObject.Find("spawnPoint");
transform.position = spawner.transform.position;
}

/// <summary>
/// Below 3 health it refills all pips; at 3 or more (including the starting 4) it only plays
/// lifeAdd and adds no life.
/// </summary>
public virtual void  heart(){
collectPCSound.Play();
iTweenEvent.GetEvent (popTotal, "popIt").Play();
if (health < 3) { StartCoroutine(fillHealth() );
                  }else{ lifeAdd.Play();
            }
        	  
}

/// <summary>
/// health is set to 3 at once; the pips reappear 0.2 s apart with a pop each.
/// </summary>
public virtual IEnumerator fillHealth()
{
	 StartCoroutine(superHappy());
     health = 3;
     health1.gameObject.GetComponent<Renderer>().enabled = true;
     iTweenEvent.GetEvent (health1, "popBack").Play();
     pop.Play(); 
   		 yield return new WaitForSeconds(0.2f);
     health2.gameObject.GetComponent<Renderer>().enabled = true;
     pop.Play(); 
     iTweenEvent.GetEvent (health2, "popBack").Play();
		 yield return new WaitForSeconds(0.2f);
     health3.gameObject.GetComponent<Renderer>().enabled = true;
     pop.Play(); 
     iTweenEvent.GetEvent (health3, "popBack").Play();
     
}

/// <summary>
/// Exact match on 20 means the door opens once, when the count passes that value.
/// </summary>
public virtual void  vheart(){
StartCoroutine(superHappy());
collectPCSound.Play();
iTweenEvent.GetEvent (popKeys, "popIt").Play();
vdayHearts++;
vdayHeartsGUI.text = ""+vdayHearts;
if(vdayHearts == 20) StartCoroutine(endDoor());
}

/// <summary>
/// An instant kill that skips health and lives, and only while damage is allowed.
/// </summary>
public virtual void  OnDeath(){
if (takeDamage)death();
}
#region scorepoints
/// <summary>
/// Keeps stageHigh at or above score, so it tracks a new best as it happens.
/// </summary>
public virtual void  setScoreOnUI(){
scoreGUI.text = ""+score;
scoreBLACKGUI.text = ""+score;

if(score > stageHigh)stageHigh = score;

}

public virtual void  baddiePoint100(){
iTweenEvent.GetEvent (popTotal, "popIt").Play();
score += 100;
setScoreOnUI();
}

/// <summary>
/// Same points as baddiePoint100 but without the pop tween.
/// </summary>
public virtual void  baddiePointBoss(){
score += 100;
setScoreOnUI();
}

public virtual void  tenPoints(){
iTweenEvent.GetEvent (popTotal, "popIt").Play();
score += 10;  
setScoreOnUI();
}

public virtual void  blockPoint20(){
breakIce.Play();
iTweenEvent.GetEvent (popTotal, "popIt").Play();
score += 20;   
setScoreOnUI();
}

/// <summary>
/// Present saves both clip totals before the shared effects; PresentGotten runs only the shared
/// part and saves nothing. Example: total 7 becomes 8 and is saved.
/// </summary>
public virtual void  Present(){
levelClipScoreHigh++;
PaperClipsTotal++;
PaperClipsTotalGUI.text = "x"+PaperClipsTotal;
PlayerPrefs.SetInt(player + "totalClips",PaperClipsTotal);
PlayerPrefs.SetInt(player + "clipsLevel" + level,levelClipScoreHigh);
clipStuffBoth();
}

public virtual void PresentGotten(){clipStuffBoth();}

/// <summary>
/// Each clip adds 1000 points and one to levelClipScore. Example: the first clip moves it from 0 to
/// 1 and shows paperclips01.
/// </summary>
public virtual void clipStuffBoth (){
iTweenEvent.GetEvent (popTotal, "popIt").Play();
collectPCSound.Play();

score += 1000;
iTweenEvent.GetEvent (popKeys, "popIt").Play();

levelClipScore++;

if (levelClipScore == 0) paperClipsArt.gameObject.GetComponent<Renderer>().material.mainTexture = paperclips0;
if (levelClipScore == 1) paperClipsArt.gameObject.GetComponent<Renderer>().material.mainTexture = paperclips01;
if (levelClipScore == 2) paperClipsArt.gameObject.GetComponent<Renderer>().material.mainTexture = paperclips02;
if (levelClipScore >= 3) paperClipsArt.gameObject.GetComponent<Renderer>().material.mainTexture = paperclips03;
		
setScoreOnUI();

}

/// <summary>
/// Each candy adds 100 points and one to buttonsSilver, then spawns a poof at the player.
/// </summary>
public virtual void  Candy(){
StartCoroutine(superHappy());
collectSound.Play();
score += 100;
iTweenEvent.GetEvent (popOrbs, "popIt").Play();

buttonsSilver++;

orbsGUI.text = ""+buttonsSilver;
orbsBLACKGUI.text = ""+buttonsSilver;
setScoreOnUI();
Instantiate(orbScorePoof, transform.position, transform.rotation);


// Exact counts only. Example: 99 to 100 grants a life, but counts past 700 grant none.
if(buttonsSilver == 100||buttonsSilver == 200||buttonsSilver == 300||buttonsSilver == 400||buttonsSilver == 500||buttonsSilver == 600||buttonsSilver == 700){
freeGuy();
}
}

/// <summary>
/// Saves lives right away, so the extra life persists even if the run ends.
/// </summary>
public virtual void  freeGuy(){
StartCoroutine(superHappy());
collectPCSound.Play();
lives++;
PlayerPrefs.SetInt(player + "lives",lives);  
lifeAdd.Play();
livesGUI.text = "x"+lives;
}

#endregion
/// <summary>
/// takeDamage is cleared before anything else, so further hits are ignored until damageEffect
/// reopens it 1 s later.
/// </summary>
public virtual void  ApplyDamage(int damage){
	if (!inCin && takeDamage)
	{
    takeDamage = false;
    health -= damage;
        
    Debug.Log("lose life here");
    
    StartCoroutine(damageEffect());
    // Health is clamped at 0 so that damageLogic can test for exactly 0. A hit of 3 or more from 3
    // health goes straight to the zero branch.
    if (health <= 0) health =  0;
    damageLogic();
    }
}

/// <summary>
/// The hop, sound and camera shake run on every hit; the health checks below decide whether a life
/// is lost.
/// </summary>
public virtual void  damageLogic(){
StartCoroutine(Controller.hurtHop());
takeDamageSound.Play();
iTweenEvent.GetEvent (cam2, "Shake").Play();


// Health is hidden pip by pip: 2 or less hides the third pip, 1 or less the second, and 0 all three.
if(health <= 2 ){ health3.gameObject.GetComponent<Renderer>().enabled = false;
                }
if(health <= 1 ){ health2.gameObject.GetComponent<Renderer>().enabled = false;
                }
if(health == 0 ){ health3.gameObject.GetComponent<Renderer>().enabled = false; 
                  health2.gameObject.GetComponent<Renderer>().enabled = false; 
                  health1.gameObject.GetComponent<Renderer>().enabled = false; 
                  
                  // Normal mode: lives 2 becomes 1 and respawns, while 1 becomes 0 and calls
                  // death. bonusMode is tested before FinalBoss. The boss branch takes a life but
                  // shows bossEnd even if lives remain.
                  if (!bonusMode && !FinalBoss){lives--;   if (lives > 0) StartCoroutine(respawn());
                                             if (lives <= 0) death();                                             
                    							}else if(bonusMode){
                    							if(!dead){bonusEnd();dead = true;}
                    							}else
                    							if(FinalBoss){lives--;
                                             livesGUI.text = "x"+lives;
                                             if(!dead){bossEnd();dead = true;}                                                                                                      
                    							}
                                            }
}
                                      
public virtual void  isFinalBoss(){ FinalBoss = true;}

/// <summary>
/// Timeline: death tweens, camera stops following, player frozen and lives saved; after 1 s move to
/// spawn and follow again; after another 1 s refill health, unfreeze and reset carts.
/// </summary>
public virtual IEnumerator respawn()
{
   iTweenEvent.GetEvent (gameObject, "death").Play();
   iTweenEvent.GetEvent (gameObject, "death2").Play();
   
  cam2.gameObject.SendMessage("dontFollow");
  Instantiate(deathParticle, transform.position, Quaternion.identity);
Controller.noMoving = true;
  livesGUI.text = "x"+lives;
  PlayerPrefs.SetInt(player + "lives",lives);  
  
 yield return new WaitForSeconds(1f);
 
levelSpawn();
cam2.gameObject.SendMessage("follow");
yield return new WaitForSeconds(1f);
StartCoroutine(fillHealth());
Controller.noMoving = false;
loseLife.Play();
resetCarts();


if (bossFight){ 
                 GameObject[] bosses = GameObject.FindGameObjectsWithTag("baddie");
        		 foreach (GameObject boss in bosses)boss.gameObject.SendMessage ("refillHealth", SendMessageOptions.DontRequireReceiver);
			   }
}

public virtual void  isBossFight(){ bossFight = true;}

/// <summary>
/// BroadcastMessage also reaches each minecart's children; ones without resetAnimation are skipped.
/// </summary>
public virtual void  resetCarts()
{
 GameObject[] minecarts = GameObject.FindGameObjectsWithTag("minecart");
  
  foreach (GameObject minecart in minecarts)minecart.BroadcastMessage ("resetAnimation", SendMessageOptions.DontRequireReceiver);
}

/// <summary>
/// In a normal unfinished level this saves livesDefault as the lives for the next load, shows "x 0"
/// and the death menu. In bonus mode it only stops music and plays the sound.
/// </summary>
public virtual void  death(){
GameButtonsMenu.canPause = false;
			if(!bonusMode && !levelComplete){
  
	 PlayerPrefs.SetInt(player + "lives",livesDefault);  


     livesGUI.text = "x 0";
        
        if (gameMusic)gameMusic.gameObject.active = false;
		
	var soundKeyMusic = GameObject.Find("soundKeyMusic");
                     if(soundKeyMusic) Destroy(soundKeyMusic);
	var bossMusic = GameObject.Find("bossMusic");
                    if(bossMusic) Destroy(bossMusic);
                    
		
        diedSound.Play();

		Instantiate(deathParticle, transform.position, Quaternion.identity);
		// Deactivating the player also stops coroutines running on it, such as face or damage
		// timers.
		gameObject.active = false;

		iTweenEvent.GetEvent (fader, "menuHalfFade").Play();
		
		checkPointSave = PlayerPrefs.GetInt("checkPointSave");
		foreach (GameObject item in menuDeath)item.SetActive(true);
		
		}else if (bonusMode) {
		if (gameMusic)Destroy(gameMusic);
        diedSound.Play();
		
		}
}

/// <summary>
/// Same teardown as normal death but leaves the saved lives untouched and shows the boss death
/// menu.
/// </summary>
public virtual void  bossEnd(){


GameButtonsMenu.canPause = false;
        
        if (gameMusic)gameMusic.gameObject.active = false;
		
	var soundKeyMusic = GameObject.Find("soundKeyMusic");
                     if(soundKeyMusic) Destroy(soundKeyMusic);
	var bossMusic = GameObject.Find("bossMusic");
                    if(bossMusic) Destroy(bossMusic);
                    
		
        diedSound.Play();
        

		Instantiate(deathParticle, transform.position, Quaternion.identity);
		gameObject.active = false;

		iTweenEvent.GetEvent (fader, "menuHalfFade").Play();
		
		foreach (GameObject item in menuBossDeath)item.SetActive(true);

}

/// <summary>
/// Frown, hit particle, then a 1 s window before damage is allowed again, unless the run has ended.
/// </summary>
public virtual IEnumerator damageEffect(){
StartCoroutine(frown());
Instantiate(damageParticle, transform.position, transform.rotation);
yield return new WaitForSeconds(1);
if (!dead)takeDamage = true;
}

public virtual void  canTakeDamage(){takeDamage = true;}
public virtual void  invince(){takeDamage = false;}

/// <summary>
/// Shows the save indicator for 2 s.
/// </summary>
public virtual IEnumerator wheel()
{
saveWheel.SetActive(true); yield return new WaitForSeconds(2); saveWheel.SetActive(false);
}
/// <summary>
/// Saves "justBeat" and the level best at once, then about 10.9 s of staging: wheel after 2 s, menu
/// after 6 more, then totals revealed 1, 0.3, 0.3 and 0.3 s apart, and buttons 1 s later.
/// </summary>
public virtual IEnumerator beatLevelScoreKeeper()
{
    takeDamage = false;

     thisButton = "BN"+level;
     gotButton = PlayerPrefs.GetInt(player+thisButton);
     PlayerPrefs.SetString(player+"justBeat",level);
     PlayerPrefs.SetInt(player + "pointscore"+level,stageHigh); 
     
    yield return new WaitForSeconds(2);
    
    StartCoroutine(wheel());
    yield return new WaitForSeconds(6);
    
GameButtonsMenu.canPause = false;
foreach (GameObject item in gameHud)item.SetActive(false);
iTweenEvent.GetEvent (hudParent, "moveOut").Play();

iTweenEvent.GetEvent (fader, "menuHalfFade").Play();

foreach (GameObject item in menulevelComplete)item.SetActive(true);

yield return new WaitForSeconds(1);

breakIce.Play();
Instantiate(completePoof, ClipCompleteGUI.transform.position, Quaternion.identity);
// Example: two clips this run show "2/3".
ClipCompleteGUI.text = ""+levelClipScore+"/3";

yield return new WaitForSeconds(0.3f);

breakIce.Play();
Instantiate(completePoof, buttonsENDGUI.transform.position, Quaternion.identity);
buttonsENDGUI.text = ""+buttonsSilver;


yield return new WaitForSeconds(0.3f);

breakIce.Play();
Instantiate(completePoof, GoldButtonTotalGUI.transform.position, Quaternion.identity);
if (gotButton == 1)GoldButtonTotalGUI.text = "1/1";
if (gotButton == 0)GoldButtonTotalGUI.text = "0/1";

yield return new WaitForSeconds(0.3f);

breakIce.Play();

Instantiate(completePoof, finalScoreGUI.transform.position, Quaternion.identity);

finalScoreGUI.text = ""+score;
// Since setScoreOnUI keeps stageHigh at or above score, equality means the saved best was met or
// beaten. Example: saved 500, score 620 shows "New Best - 620".
if(score == stageHigh) finalScoreGUI.text = "New Best - " + stageHigh;


yield return new WaitForSeconds(1);
collectSound.Play();
foreach (GameObject item in menuCompleteButtons)item.SetActive(true);
}


/// <summary>
/// Freezes the player by disabling its CharacterController and movement, stops music and camera
/// follow, then hands off to bonusScoreKeeper.
/// </summary>
public virtual void  bonusEnd(){

foreach (GameObject dude in dudes) {
  dude.SetActive(false);
}
	
	CharacterController collider = GetComponent<CharacterController>();
	collider.enabled = false;
	
	Controller.cantMove();
    
		Debug.Log("bonus mode end");

		takeDamage = false;
        if (gameMusic)gameMusic.gameObject.active = false;
		
	var soundKeyMusic = GameObject.Find("soundKeyMusic");
                     if(soundKeyMusic) Destroy(soundKeyMusic);
	var bossMusic = GameObject.Find("bossMusic");
                    if(bossMusic) Destroy(bossMusic);
                    
      
        diedSound.Play();
    
    		cam2.gameObject.SendMessage ("dontFollow" , SendMessageOptions.DontRequireReceiver);

		Instantiate(deathParticleBonus, transform.position, Quaternion.identity);


		iTweenEvent.GetEvent (fader, "menuHalfFade").Play();
    
		StartCoroutine(bonusScoreKeeper());
}

/// <summary>
/// Saves the level best, then after 0.5 s the wheel and after 0.5 s more the bonus menu; silver
/// count and score follow 1 and 0.3 s apart, and the buttons 1 s later.
/// </summary>
public virtual IEnumerator bonusScoreKeeper()
{
    takeDamage = false;

     PlayerPrefs.SetInt(player + "pointscore"+level,stageHigh);

					yield return new WaitForSeconds(0.5f);
				    
				    StartCoroutine(wheel());

    yield return new WaitForSeconds(0.5f);
   
GameButtonsMenu.canPause = false;
foreach (GameObject item in gameHud)item.SetActive(false);


iTweenEvent.GetEvent (hudParent, "moveOut").Play();

	iTweenEvent.GetEvent (fader, "menuHalfFade").Play();

foreach (GameObject item in bonusComplete)item.SetActive(true);



yield return new WaitForSeconds(1);




breakIce.Play();
Instantiate(completePoof, buttonsBonusENDGUI.transform.position, Quaternion.identity);
buttonsBonusENDGUI.text = ""+buttonsSilver;

yield return new WaitForSeconds(0.3f);
breakIce.Play();

Instantiate(completePoof, finalScoreBONUSGUI.transform.position, Quaternion.identity);
finalScoreBONUSGUI.text = ""+score;
// Same best rule as the level screen: equal score and stageHigh mean the saved best was met or
// beaten.
if(score == stageHigh) finalScoreBONUSGUI.text = "New Best - " + stageHigh;




yield return new WaitForSeconds(1);
collectSound.Play();
foreach (GameObject item in menuCompleteButtons)item.SetActive(true);



}

public virtual  void  endLevel(){}

/// <summary>
/// The space boss sends this when it is beaten; the level ends as any other.
/// </summary>
public virtual void beatSpaceBoss(){ StartCoroutine(beatLevelScoreKeeper()); }

/// <summary>
/// Sends "cutsceneLeft" to this object, starts the door's openDoor, then sends "cutsceneEnd" 2.5 s
/// later.
/// </summary>
public virtual  IEnumerator endDoor(){
    GameObject door = GameObject.Find("enddoor");
    vday_endDoor doorScript  = door.GetComponent<vday_endDoor>();
    gameObject.SendMessage("cutsceneLeft");
    StartCoroutine(doorScript.openDoor());
    yield return new WaitForSeconds(2.5f);
    gameObject.SendMessage("cutsceneEnd");
}

}
