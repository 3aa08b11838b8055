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
	public bool canWarp;
	
	void Start()
	{
		warpLocation = GameObject.Find(locName);
		target = GameObject.Find("dude");
		fader = GameObject.Find("Fader");
		hudParent = GameObject.Find("hudPARENT");
	}
	// canWarp is set only while the player is inside this button's trigger.
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		canWarp = true;
	}
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		canWarp = false;
	}
	/// <summary>
	/// Every warp button polls Y, but only the one the player stands at starts its warp.
	/// </summary>
	void Update()
	{
		if (canWarp && (Input.GetButtonDown("buttY") || InControl.InputManager.ActiveDevice.Action4.WasPressed))
		StartCoroutine(Warp());

	}
	public void warpButton()
	{
	StartCoroutine(Warp());
	}
	IEnumerator Warp()
	{
	PlatformController dude = target.GetComponent<PlatformController>();
		
	dude.cantMove();
	
	GameObject sound = GameObject.Find("warpSound");
	sound.GetComponent<AudioSource>().Play();
	
	iTweenEvent.GetEvent(hudParent,"moveOut").Play();
	
	FadeLogic fadeScript = fader.GetComponent<FadeLogic>();
	
	fadeScript.quickFadeOut();
		
	// The player is moved half a second in, while the fade is still covering the screen.
	StartCoroutine(fadeScript.quickFadeIn());
		
	yield return new WaitForSeconds(0.5f);
	
	target.transform.position = warpLocation.transform.position;
	
	dude.canMove();
	
	Debug.Log("done");
	}

}
