using UnityEngine;

/// <summary>
/// The follow camera "cam2": keeps on the player "dude" at the chosen y offset while following.
/// </summary>
[System.Serializable]
public class cameraWithYoffset : MonoBehaviour
{
	public float yOffset1 = 2;
	public float yOffset2 = 4;
	public float yOffset3 = 6;
	public float yOffset = 2;
	public bool following = true;
	public GameObject target;

	public void Start ()
	{
		target = GameObject.Find("dude");
	}

	public void LateUpdate ()
	{
		if (following)
			transform.position = new Vector3(target.transform.position.x, target.transform.position.y + yOffset, transform.position.z);
	}

	public void followPlatform1 ()
	{
		yOffset = yOffset1;
	}

	public void followPlatform2 ()
	{
		yOffset = yOffset2;
	}

	public void followPlatform3 ()
	{
		yOffset = yOffset3;
	}

	public void dontFollow ()
	{
		following = false;
	}

	public void follow ()
	{
		following = true;
	}

	public void shake ()
	{
		iTweenEvent.GetEvent(gameObject, "Shake").Play();
	}
}
