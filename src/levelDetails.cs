using UnityEngine;
/// <summary>
/// Empty behaviour; attaching it has no effect beyond being a component.
/// </summary>
[System.Serializable]
public class levelDetails : MonoBehaviour
{
	
	// Use this for initialization
	public void Start ()
	{
	
	}
	
	// Update is called once per frame
	public void Update ()
	{
	}
}
