/*
 * Hides the menu2 objects when the overworld flag is 1 and shows them when it is 0. Any other
 * value leaves them as they are.
 */
using UnityEngine;
[System.Serializable]
public class menuSelection : MonoBehaviour
{
	public GameObject[] menu2;
	public int overWorld;

	// Use this for initialization
	public void Start ()
	{
		overWorld = PlayerPrefs.GetInt("overworld");

		if(overWorld == 1){
		foreach(GameObject i in menu2)
		i.SetActive(false);
		}

		if(overWorld == 0){
		foreach(GameObject i in menu2)
		i.SetActive(true);
		}
	}
}
