using System;
using UnityEngine;

/// <summary>
/// Moves the object each frame by the first touch's movement, times speed, in the direction of the swipe.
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
				transform.position += new Vector3(touchDeltaPosition.x * speed, touchDeltaPosition.y * speed, 0);
			}
		}
	}

}
