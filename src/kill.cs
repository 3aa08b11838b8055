/*
 * Destroys its own game object when something sends it OnDeath.
 */
using UnityEngine;

[System.Serializable]
public class kill : MonoBehaviour
{
	public void OnDeath ()
	{
		Destroy(this.gameObject);
	}
}
