using UnityEngine;

[System.Serializable]
public class projectileTurret : MonoBehaviour
{
	public GameObject projectile;

	/// <summary>
	/// Fires one projectile from the turret's own position and rotation.
	/// </summary>
	public void shooting ()
	{
		Instantiate(projectile, transform.position, transform.rotation);
	}
}
