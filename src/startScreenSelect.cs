/*
 * Moves a cursor over a list of menu objects and sends the chosen item's method name as a message.
 * The index state selects both selectedObject[state] and method[state], so the two arrays must
 * match in length and order. move copies both entries into Selected and methodToCall and snaps
 * this transform onto the item. Update turns stick and keyboard input into index steps and calls
 * callMethod on Submit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using InControl;
using UnityEngine;

[Serializable]
public class startScreenSelect : MonoBehaviour
{
	public  GameObject[] selectedObject;

	public  GameObject Selected;

	public  int state;

	public  string[] method;

	public  string methodToCall;

	public  GameObject control2;

	public  bool NeedsScript2;

	public  GameObject script2;

	public  int startState;

	public  GameObject objectWithScript;

	public  AudioSource click;

	public  bool canGoUp;

	public  bool canGoDown;

	public  bool axisInUse;

	public  bool wiiAxisInUse;

	public  GameObject uiUp;

	public  GameObject uiDown;

	public  bool axisControllerInUse;

	/// <summary>
	/// OnEnable replaces this initial 1 with startState.
	/// </summary>
	public  startScreenSelect ()
	{
		state = 1;
	}

	public  virtual void OnEnable ()
	{
		uiUp = GameObject.Find("uiUp");
		uiDown = GameObject.Find("uiDown");
		state = startState;
		// move runs at once and again 0.3 s later through callMove, which positions the cursor a
		// second time.
		StartCoroutine(callMove());
		move();
	}

	public  virtual void OnDisable ()
	{
	}

	public  virtual IEnumerator callMove ()
	{
		yield return new WaitForSeconds(0.3F);
		move();
	}

	public  virtual void moveUp ()
	{
		// The index is clamped to 0..Length-1; at either end no move happens and no sound plays.
		if (state < selectedObject.Length - 1)
		{
			state++;
			move();
			uiUp.GetComponent<AudioSource>().Play();
		}
	}

	public  virtual void moveDown ()
	{
		if (state > 0)
		{
			state--;
			move();
			uiDown.GetComponent<AudioSource>().Play();
		}
	}

	public  virtual void move ()
	{
		Selected = selectedObject[state];
		methodToCall = method[state];
		transform.position = selectedObject[state].transform.position;
	}

	public  virtual void Update ()
	{
		float stickY = InputManager.ActiveDevice.LeftStickY;
		if (stickY != 0 && !axisControllerInUse)
		{
			// Pushing up past 0.7 lowers the index and pushing down raises it. The flag allows one
			// step per push.
			if (stickY > 0.7F)
			{
				moveDown();
				axisControllerInUse = true;
			}
			if (stickY < -0.7F)
			{
				moveUp();
				axisControllerInUse = true;
			}
		}
		// Only an exact 0 re-arms the stick, so it must return fully to centre before the next
		// step.
		if (stickY == 0)
		{
			axisControllerInUse = false;
		}
		if (Input.GetAxisRaw("Vertical") != 0 && !axisInUse)
		{
			if (Input.GetAxisRaw("Vertical") > 0.5F)
			{
				moveDown();
				axisInUse = true;
			}
			if (Input.GetAxisRaw("Vertical") < -0.5F)
			{
				moveUp();
				axisInUse = true;
			}
		}
		if (Input.GetAxisRaw("Vertical") == 0)
		{
			axisInUse = false;
		}
		if (Input.GetButtonDown("Submit") || InputManager.ActiveDevice.Action1.WasPressed)
		{
			callMethod();
		}
	}

	public  void callMethod ()
	{
		if (state > -1)
		{
			Debug.Log("call method");
			// With DontRequireReceiver, no error is raised if nothing on objectWithScript or its
			// children has the method.
			objectWithScript.BroadcastMessage(methodToCall, SendMessageOptions.DontRequireReceiver);
		}
	}

	public  virtual void camControls ()
	{
		control2.BroadcastMessage(methodToCall, SendMessageOptions.DontRequireReceiver);
	}

}
