/*
 * Moves a cursor between the objects in selectedObject with the vertical axis only, keeping method
 * in step by the same index. callMethod only writes a log line, and camControls sends the selected
 * method name to control2.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class pauseSelectVisual : MonoBehaviour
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
	public bool wiiAxisInUse;
	
	public GameObject uiUp;
	public GameObject uiDown;
	
	
	void OnEnable()
	{
		uiUp = GameObject.Find("uiUp");
		uiDown  = GameObject.Find("uiDown");
			
		
		state = startState;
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
	// At the last entry the press is ignored and no sound plays; moveDown stops the same way at 0.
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

// axisInUse makes one push move one entry; it is cleared only when the raw axis returns exactly to
// zero, so holding the axis does not repeat.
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

}

	
	void callMethod()
	{
		if(state >-1)
		Debug.Log("call method visual only script");
	}
	void camControls()
	{
	// BroadcastMessage reaches control2 and all of its children, and no receiver is required.
	control2.BroadcastMessage(methodToCall,SendMessageOptions.DontRequireReceiver);	
	}
}
