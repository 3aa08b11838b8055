/*
 * When the Player enters, finds the object named cam2 and calls followPlatform1, 2 or 3 on its
 * cameraWithYoffset for each flag that is set. Only cameraFollow1 is on by default.
 */
using System;
using UnityEngine;

[Serializable]
public class triggerCameraFollow : MonoBehaviour
{
	public  bool cameraFollow1;

	public  bool cameraFollow2;

	public  bool cameraFollow3;

	public  GameObject target;

	public  triggerCameraFollow ()
	{
		cameraFollow1 = true;
	}

	public virtual void OnTriggerEnter ( Collider other  )
	{
		if (other.gameObject.CompareTag("Player"))
		{
			target = GameObject.Find("cam2");
			cameraWithYoffset controller = target.GetComponent<cameraWithYoffset>();
			if (cameraFollow1)
			{
				controller.followPlatform1();
			}
			if (cameraFollow2)
			{
				controller.followPlatform2();
			}
			if (cameraFollow3)
			{
				controller.followPlatform3();
			}
		}
	}

}
