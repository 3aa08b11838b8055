using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Reads the first touch's movement each frame. speed is not used by the code here.
/// </summary>
[Serializable]
public class swipeToMove : MonoBehaviour
{
	public  float speed;

	public  swipeToMove ()
	{
		speed = 0.1F;
	}

	public  virtual void Update ()
	{
		if (Input.touchCount > 0)
		{
			Vector2 touchDeltaPosition;
			// Only a touch in the Moved phase has a delta worth reading. Began and Stationary
			// touches are skipped.
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				touchDeltaPosition = Input.GetTouch(0).deltaPosition;
			}
		}
	}

	public void Main ()
	{
	}

}
