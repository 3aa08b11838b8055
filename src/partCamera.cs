using UnityEngine;

[System.Serializable]
public class partCamera : MonoBehaviour
{

public Camera targetCam;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Copied every frame so this camera keeps matching any zoom on the target camera.
		GetComponent<Camera>().fieldOfView = targetCam.fieldOfView;
	}
}
