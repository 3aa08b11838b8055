/*
 * Applies the saved resolution in Awake. On Submit or Action1, it fades the logo, shows the
 * loading object and loads level100 one second later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using InControl;
using UnityEngine;

[Serializable]
public class titleScript : MonoBehaviour
{
	public  GameObject titleLogo;

	public  GameObject loading;

	public  int setX;

	public  int setY;

	public  int fullS;

	public  bool isFullScreen;

	public  titleScript ()
	{
		isFullScreen = true;
	}

	public virtual void Awake ()
	{
		Debug.Log("Somethign is being called from titleScript js");
		setX = PlayerPrefs.GetInt("setX");
		setY = PlayerPrefs.GetInt("setY");
		fullS = PlayerPrefs.GetInt("fullS");
		// fullS 0, which is also the unset default, means fullscreen and 1 means windowed.
		if (fullS == 0)
		{
			isFullScreen = true;
		}
		if (fullS == 1)
		{
			isFullScreen = false;
		}
		// A setX of 0 means no saved resolution and forces 1920x1200 fullscreen, ignoring fullS.
		if (setX == 0)
		{
			Screen.SetResolution(1920, 1200, true);
		}
		else if (setX > 0)
		{
			Screen.SetResolution(setX, setY, isFullScreen);
		}
	}

	public virtual void Update ()
	{
		if (InputManager.ActiveDevice.Action1.WasPressed)
		{
			StartCoroutine(startGame());
		}
		if (Input.GetButtonDown("Submit"))
		{
			StartCoroutine(startGame());
		}
	}

	public virtual IEnumerator startGame ()
	{
		iTweenEvent.GetEvent(titleLogo, "fade").Play();
		loading.SetActive(true);
		yield return new WaitForSeconds(1);
		Application.LoadLevel("level100");
	}

}
