/*
 * Moves an elevator by playing this object's "goUp" or "goDown" iTween event. elevatorInside picks
 * the direction from isElevatorUp, and setUp and setDown set that flag.
 */
using UnityEngine;

[System.Serializable]
public class elevatorcontrol : MonoBehaviour
{
	public bool isElevatorUp;

	public void elevatorUp ()
	{
		iTweenEvent.GetEvent(gameObject, "goUp").Play();
	}

	public void elevatorDown ()
	{
		iTweenEvent.GetEvent(gameObject, "goDown").Play();
	}

	public void elevatorInside()
	{
		if (isElevatorUp == true){
			Debug.Log ("you are in the elevator");
			elevatorDown ();
		}
		
		if (isElevatorUp == false)
			elevatorUp ();
	}

	public void setUp()
	{
	isElevatorUp = true;
	}

	public void setDown()
	{
		isElevatorUp = false;
	}


}
