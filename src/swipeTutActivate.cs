/*
 * Tutorial trigger. It hides tut1 and swipeTut at start, shows currentTutParent and pops
 * actionButtonParent when the Player enters, and on exit hides currentTutParent and ButtonAction.
 * openTut shows the tutorial parent and pauses time.
 */
using System;
using UnityEngine;

[Serializable]
public class swipeTutActivate : MonoBehaviour
{
	public  GameObject tut1;

	public  GameObject actionButtonParent;

	public  GameObject actionButton;

	public  GameObject currentTutParent;

	public  GameObject currentTut;

	public  GameObject swipeTut;

	public  void Start ()
	{
		tut1.SetActiveRecursively(false);
		swipeTut.SetActiveRecursively(false);
	}

	public virtual void OnTriggerEnter ( Collider other  )
	{
		if (other.gameObject.CompareTag("Player"))
		{
			currentTutParent.gameObject.active = true;
			// GameObject.Find returns only active objects, so this lookup by name needs the object
			// active.
			actionButtonParent = GameObject.Find("actionButtonParent");
			actionButtonParent.SetActiveRecursively(true);
			iTweenEvent.GetEvent(actionButtonParent, "pop").Play();
		}
	}

	public virtual void OnTriggerExit ( Collider other  )
	{
		if (other.gameObject.CompareTag("Player"))
		{
			currentTutParent.gameObject.active = false;
			actionButton = GameObject.Find("ButtonAction");
			actionButton.SetActiveRecursively(false);
		}
	}

	public virtual void openTut ()
	{
		currentTutParent = GameObject.Find("currentTutParent");
		currentTutParent.SetActiveRecursively(true);
		// A timeScale of 0 stops time-scaled motion; nothing here sets it back.
		Time.timeScale = 0;
	}

}
