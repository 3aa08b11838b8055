/*
 * On start, pushes every rigidbody within radius away from this object's position using
 * AddExplosionForce with an upward modifier of 3.
 */
using UnityEngine;

[System.Serializable]
public class explode : MonoBehaviour
{
	public float radius = 5.0F;

	public float power = 10.0F;

	public void Start ()
	{
		Vector3 explosionPos = transform.position;
		Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
		foreach (Collider hit in colliders)
		{
			// Skips entries that Unity reports as destroyed.
			if (!hit) continue;
			if (hit.GetComponent<Rigidbody>())
			hit.GetComponent<Rigidbody>().AddExplosionForce(power, explosionPos, radius, 3.0F);
		}
	}
}
