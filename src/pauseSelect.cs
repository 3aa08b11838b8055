/*
 * Moves a menu cursor between the objects in selectedObject, using the vertical axis or a
 * controller's left stick. On Submit or the controller's first action button, it broadcasts to
 * objectWithScript the method name that belongs to the current entry. selectedObject and method
 * are read with the same index, so entry i of each belongs together. state holds that index and is
 * reset to startState each time the component is enabled.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class pauseSelect : MonoBehaviour
{
	public GameObject[] selectedObject;
	public GameObject Selected;
	
	public int state = 1;
	
	public string[] method;
	public string methodToCall;
	
	public GameObject control2;
	public bool NeedsScript2;
	public GameObject script2;
	
	public int startState;
	public GameObject objectWithScript;
	
	public GameObject hudParent;
	
	public bool axisInUse;
	public bool axisControllerInUse;
	public bool wiiAxisInUse;
	
	public GameObject uiUp;
	public GameObject uiDown;
	
	
	void OnEnable()
	{
		uiUp = GameObject.Find("uiUp");
		uiDown  = GameObject.Find("uiDown");
			
		
		state = startState;
		// move runs at once and again 0.3 seconds later, so the cursor snaps a second time to
		// wherever the selected entry sits by then.
		StartCoroutine(callMove());
		
		move();
		

		
	}
	void OnDisable(){//we off?
	}
	IEnumerator callMove()
	{
	yield return new WaitForSeconds(0.3f);
	move();
	
	}
	
	void moveUp()
	{
	// state stays from 0 to selectedObject.Length - 1; at either end the press is ignored and no
	// sound plays.
	if(state < selectedObject.Length - 1)
	{
		state++;
		move();
		uiUp.GetComponent<AudioSource>().Play();
	}
		
		
	}
	void moveDown()
	{
	if(state > 0 )
	{
		state--;
		move();
		uiDown.GetComponent<AudioSource>().Play();
	}
		
	}
	
	void move(){
	Selected = selectedObject[state];
	methodToCall = method[state];
	transform.position = selectedObject[state].transform.position;
	}
	
void Update() 
{
float stickY = InControl.InputManager.ActiveDevice.LeftStickY;
// A stick push moves one entry and then latches; the latch clears only when the stick reads
// exactly zero, so holding the stick does not repeat. Readings between zero and 0.7 neither move
// nor latch.
if(stickY !=0 && !axisControllerInUse)
	{
	
	
	
	    	
		// Pushing up lowers the index: with state 2, up selects entry 1.
		if(stickY > 0.7f)
		{
		moveDown();
		axisControllerInUse = true;	
		}
		
		if(stickY < -0.7f)
		{
		moveUp();
		axisControllerInUse = true;
		}
		
		
		
	}
	
if(stickY == 0)//Axis axis on controller
{
axisControllerInUse = false;
}
	
if (Input.GetAxisRaw("Vertical") !=0 && !axisInUse) //Axis axis
	{
	
	
	
	    	
		if(Input.GetAxisRaw("Vertical") > 0.5f)
		{
		moveDown();
		axisInUse = true;	
		}
		
		if(Input.GetAxisRaw("Vertical") < -0.5f)
		{
		moveUp();
		axisInUse = true;
		}
		
		
		
	}	
	
if(Input.GetAxisRaw("Vertical") == 0)//Axis axis
	{
	axisInUse = false;
	}

	
	
	
	
	if(stickY == 0)//Axis axis on controller
	{
	axisControllerInUse = false;
	}
	
	
	
	




if (Input.GetButtonDown("Submit") || InControl.InputManager.ActiveDevice.Action1.WasPressed) //  mouse press
{
callMethod();	
}

}

	
	void callMethod()
	{
		if(state >-1)
		{
		Debug.Log("call method from tv UI");
		objectWithScript.BroadcastMessage(methodToCall,SendMessageOptions.DontRequireReceiver);//call method
		}
	}
	void camControls()
	{
	control2.BroadcastMessage(methodToCall,SendMessageOptions.DontRequireReceiver);	
	}
}
