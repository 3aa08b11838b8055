/*
 * Runs the start screen as a state machine on the integer state: 1 is the start menu, 2 is
 * toSaveMenu, 3 is toDeleteMenu, 4 is setDelete, 20 is options and 30 is exitGame. Update turns
 * Submit, Cancel, Y and the left bumper into transitions between these states. Start reads each
 * slot's totals from PlayerPrefs into the TextMesh labels, then reveals the menu items one at a
 * time. Picking a slot writes PlayerPrefs keys and loads the levelLoad scene; deleting hands the
 * slot name to deleteProfile, then reloads the totals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using InControl;
using UnityEngine;

[Serializable]
public class startScreenMenu : MonoBehaviour
{
	/// <summary>
	/// Stays 0 until Start's delay sets it to 1, so input does nothing in Update before then.
	/// </summary>
	public  int state;

	public  GameObject camHolder;

	public  GameObject selector;

	public  GameObject selector2;

	public  GameObject selector3;

	public  AudioSource clickLow;

	public  deleteProfile deleteScript;

	public  GameObject deleteObject;

	public  string player;

	public  int p1PaperClipsTotal;

	public  TextMesh p1PaperClipsTotalGUI;

	public  int p1ButtonTotal;

	public  TextMesh p1ButtonTotalGUI;

	public  float p1Total;

	public  float p1Percent;

	public  TextMesh p1PercentGUI;

	public  TextMesh p1XPercentGUI;

	public  int p2PaperClipsTotal;

	public  TextMesh p2PaperClipsTotalGUI;

	public  int p2ButtonTotal;

	public  TextMesh p2ButtonTotalGUI;

	public  float p2Total;

	public  float p2Percent;

	public  TextMesh p2PercentGUI;

	public  TextMesh p2XPercentGUI;

	public  int p3PaperClipsTotal;

	public  TextMesh p3PaperClipsTotalGUI;

	public  int p3ButtonTotal;

	public  TextMesh p3ButtonTotalGUI;

	public  float p3Total;

	public  float p3Percent;

	public  TextMesh p3PercentGUI;

	public  TextMesh p3XPercentGUI;

	/// <summary>
	/// Shared denominator for all three slot percentages; it is set in the Inspector, not read from
	/// PlayerPrefs.
	/// </summary>
	public  int totalEverything;

	public  bool audioGamePad;

	public  audioToGamepad audioManager;

	public  GameObject optionsMenu;

	public  GameObject fader;

	public  GameObject startMenu;

	public  GameObject removeMenu;

	public  GameObject restoreMenu;

	public  GameObject quitMenu;

	public  GameObject crescentMoon;

	public  GameObject exitMenu;

	public  TextMesh deleteText;

	public virtual IEnumerator Start ()
	{
		reset();
		// state becomes 1 about 0.3 s before the first menu item appears, so Cancel and the bumper
		// are live slightly early.
		yield return new WaitForSeconds(2.9F);
		state = 1;
		yield return new WaitForSeconds(0.3F);
		startMenu.SetActive(true);
		// A 0.05 s gap between items staggers their appearance.
		yield return new WaitForSeconds(0.05F);
		removeMenu.SetActive(true);
		yield return new WaitForSeconds(0.05F);
		restoreMenu.SetActive(true);
		yield return new WaitForSeconds(0.05F);
		quitMenu.SetActive(true);
		yield return new WaitForSeconds(0.05F);
		crescentMoon.SetActive(true);
	}

	public virtual void reset ()
	{
		getPlayerTotals();
	}

	public virtual void getPlayerTotals ()
	{
		// GetInt returns 0 for a missing key, so an unsaved slot shows 0 clips and 0 buttons.
		p1PaperClipsTotal = PlayerPrefs.GetInt("player1totalClips");
		p1ButtonTotal = PlayerPrefs.GetInt("player1buttonTotal");
		// The sum is stored in a float, so the division below is floating point. For example, 30
		// clips + 10 buttons with totalEverything 200 gives 40 / 200 * 100 = 20, which F0 shows as
		// "20%".
		p1Total = p1PaperClipsTotal + p1ButtonTotal;
		p1Percent = (p1Total / totalEverything) * 100;
		p1PaperClipsTotalGUI.text = string.Empty + p1PaperClipsTotal;
		p1ButtonTotalGUI.text = string.Empty + p1ButtonTotal;
		p1PercentGUI.text = p1Percent.ToString("F0") + "%";
		p1XPercentGUI.text = p1Percent.ToString("F0") + "%";
		p2PaperClipsTotal = PlayerPrefs.GetInt("player2totalClips");
		p2ButtonTotal = PlayerPrefs.GetInt("player2buttonTotal");
		p2Total = p2PaperClipsTotal + p2ButtonTotal;
		p2Percent = (p2Total / totalEverything) * 100;
		p2PaperClipsTotalGUI.text = string.Empty + p2PaperClipsTotal;
		p2ButtonTotalGUI.text = string.Empty + p2ButtonTotal;
		p2PercentGUI.text = p2Percent.ToString("F0") + "%";
		p2XPercentGUI.text = p2Percent.ToString("F0") + "%";
		p3PaperClipsTotal = PlayerPrefs.GetInt("player3totalClips");
		p3ButtonTotal = PlayerPrefs.GetInt("player3buttonTotal");
		p3Total = p3PaperClipsTotal + p3ButtonTotal;
		p3Percent = (p3Total / totalEverything) * 100;
		p3PaperClipsTotalGUI.text = string.Empty + p3PaperClipsTotal;
		p3ButtonTotalGUI.text = string.Empty + p3ButtonTotal;
		p3PercentGUI.text = p3Percent.ToString("F0") + "%";
		p3XPercentGUI.text = p3Percent.ToString("F0") + "%";
	}

	public virtual void player1 ()
	{
		// The three slot methods differ only in the name stored under "player"; each clears
		// devmode before newStart.
		PlayerPrefs.SetString("player", "player1");
		PlayerPrefs.SetInt("devmode", 0);
		newStart();
	}

	public virtual void player2 ()
	{
		PlayerPrefs.SetString("player", "player2");
		PlayerPrefs.SetInt("devmode", 0);
		newStart();
	}

	public virtual void player3 ()
	{
		PlayerPrefs.SetString("player", "player3");
		PlayerPrefs.SetInt("devmode", 0);
		newStart();
	}

	public virtual void newStart ()
	{
		// Every key is written before LoadLevel, because the scene switch ends this menu.
		PlayerPrefs.SetInt("beginning", 0);
		PlayerPrefs.SetInt("overworld", 1);
		PlayerPrefs.SetString("onLevelName", "Paperland Overworld");
		PlayerPrefs.SetString("gotoLevel", "000");
		Application.LoadLevel("levelLoad");
	}

	public virtual void Update ()
	{
		// Submit only acts on the exit prompt (state 30), where it quits; in other states this
		// Update ignores it.
		if (Input.GetButtonDown("Submit") || InputManager.ActiveDevice.Action1.WasPressed || Input.GetKeyDown(KeyCode.JoystickButton0))
		{
			if (state == 30)
			{
				Application.Quit();
			}
		}
		// Cancel steps back one level: state 2 returns to the start menu, states 3 and 4 return to
		// the slot list, and states 20 and 30 return to the start menu with the fader played out.
		if (Input.GetButtonDown("Cancel") || InputManager.ActiveDevice.Action2.WasPressed)
		{
			if (state == 2)
			{
				StartCoroutine(toStartMenu());
				clickLow.Play();
			}
			else if (state == 3)
			{
				toSaveMenu();
				clickLow.Play();
			}
			else if (state == 4)
			{
				toSaveMenu();
				clickLow.Play();
			}
			else if (state == 20)
			{
				optionsClose();
				clickLow.Play();
			}
			else if (state == 30)
			{
				closeExitGame();
				clickLow.Play();
			}
		}
		// Y opens delete selection, but only from the slot list.
		if (Input.GetButtonDown("buttY") || InputManager.ActiveDevice.Action4.WasPressed)
		{
			if (state == 2)
			{
				toDeleteMenu();
				clickLow.Play();
			}
		}
		// In state 1 the left bumper calls showScores, whose body is empty.
		if (InputManager.ActiveDevice.LeftBumper.WasPressed && state == 1)
		{
			showScores();
		}
	}

	public virtual void options ()
	{
		state = 20;
		iTweenEvent.GetEvent(fader, "menuHalfFade").Play();
		startMenu.SetActive(false);
		optionsMenu.SetActive(true);
	}

	public virtual void exitGame ()
	{
		state = 30;
		iTweenEvent.GetEvent(fader, "menuHalfFade").Play();
		exitMenu.SetActive(true);
		startMenu.SetActive(false);
	}

	public virtual void closeExitGame ()
	{
		state = 1;
		// The event name "meneOut" must match an iTweenEvent on fader exactly.
		iTweenEvent.GetEvent(fader, "meneOut").Play();
		exitMenu.SetActive(false);
		startMenu.SetActive(true);
	}

	public virtual void optionsClose ()
	{
		state = 1;
		iTweenEvent.GetEvent(fader, "meneOut").Play();
		optionsMenu.SetActive(false);
		startMenu.SetActive(true);
	}

	public virtual void buttonStart ()
	{
		StartCoroutine(toStartMenu());
	}

	public virtual IEnumerator toStartMenu ()
	{
		state = 1;
		// The camera tween and the menu appear at once; the selector is hidden only after the 1 s
		// wait.
		iTweenEvent.GetEvent(camHolder, "toStart").Play();
		startMenu.SetActive(true);
		yield return new WaitForSeconds(1);
		selector.SetActive(false);
	}

	/// <summary>
	/// Each of the three selectors marks one sub-state: selector for 2, selector2 for 3 and
	/// selector3 for 4. Each transition enables one and disables the others.
	/// </summary>
	public virtual void toSaveMenu ()
	{
		state = 2;
		iTweenEvent.GetEvent(camHolder, "startSaveMenu").Play();
		startMenu.SetActive(false);
		selector.SetActive(true);
		selector2.SetActive(false);
		selector3.SetActive(false);
	}

	public virtual void toDeleteMenu ()
	{
		state = 3;
		selector.SetActive(false);
		selector2.SetActive(true);
		selector3.SetActive(false);
	}

	public virtual void setDelete ()
	{
		state = 4;
		selector.SetActive(false);
		selector2.SetActive(false);
		selector3.SetActive(true);
	}

	public virtual void delete1 ()
	{
		// deleteScript.player must be set here before buttonDelete, because DELETE starts
		// deletePlayer without passing a slot.
		deleteScript.player = "player1";
		deleteText.text = "Delete File 1";
		setDelete();
	}

	public virtual void delete2 ()
	{
		deleteScript.player = "player2";
		deleteText.text = "Delete File 2";
		setDelete();
	}

	public virtual void delete3 ()
	{
		deleteScript.player = "player3";
		deleteText.text = "Delete File 3";
		setDelete();
	}

	public virtual void buttonDelete ()
	{
		StartCoroutine(DELETE());
	}

	/// <summary>
	/// Runs the deletion coroutine alongside this one and shows deleteObject for 1 s. It then
	/// returns to the slot list and, 0.3 s later, hides deleteObject and rereads all totals from
	/// PlayerPrefs.
	/// </summary>
	public virtual IEnumerator DELETE ()
	{
		StartCoroutine(deleteScript.deletePlayer());
		deleteObject.SetActive(true);
		yield return new WaitForSeconds(1);
		toSaveMenu();
		yield return new WaitForSeconds(0.3F);
		deleteObject.SetActive(false);
		reset();
	}

	public virtual void quitGame ()
	{
		Debug.Log("Game will quit now");
		Application.Quit();
	}

	public virtual void showScores ()
	{
	}

}
