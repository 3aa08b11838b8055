using UnityEngine;
using System.Collections;

[System.Serializable]
public class overworldWarpButton : MonoBehaviour
{
	public GameObject warpLocation;
	
	public string locName;
	public GameObject target;
	public GameObject fader;
	public GameObject hudParent;
	
	void Start()
	{
		warpLocation = GameObject.Find(string.Empty+locName+"");
		target = GameObject.Find("dude");
		fader = GameObject.Find("Fader");
		hudParent = GameObject.Find("hudPARENT");
	}
	/// <summary>
	/// Every warp button reacts to Y in each scene where it is active, so each active warp button
	/// starts its own warp.
	/// </summary>
	void Update()
	{
		if (Input.GetButtonDown("buttY") || InControl.InputManager.ActiveDevice.Action4.WasPressed)
		StartCoroutine(Warp());

	}
	public void warpButton()
	{
	StartCoroutine(Warp());
	}
	IEnumerator Warp()
	{
	PlatformController dude = (PlatformController)target.GetComponent(typeof(PlatformController));
		
	dude.cantMove();
	
	GameObject sound = GameObject.Find("warpSound");
	sound.GetComponent<AudioSource>().Play();
	
	iTweenEvent.GetEvent(hudParent,"moveOut").Play();
	
	FadeLogic fadeScript = (FadeLogic)fader.GetComponent(typeof(FadeLogic));
	
	fadeScript.quickFadeOut();
		
	// The player is moved half a second in, while the fade is still covering the screen.
	StartCoroutine(fadeScript.quickFadeIn());
		
	yield return new WaitForSeconds(0.5f);
	
	target.transform.position = warpLocation.transform.position;
	
	dude.canMove();
	
	Debug.Log("done");
	}

}
