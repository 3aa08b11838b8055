using UnityEngine;
[System.Serializable]
public class loadLevel : MonoBehaviour
{
	
	// Use this for initialization
	public void Start ()
	{
		// Adds the noControls scene on top of this one, then removes this object after one second.
		Application.LoadLevelAdditive("noControls");
		Destroy(gameObject, 1);
	}
}
