using UnityEngine;

/// <summary>
/// Builds the endless runner's track one section at a time.
/// </summary>
[System.Serializable]
public class runnerController : MonoBehaviour
{
	public GameObject section;
	public Transform spawnPoint;
	public float sectionLength = 50;

	public void spawn ()
	{
		Instantiate(section, spawnPoint.position, spawnPoint.rotation);
		spawnPoint.position = spawnPoint.position + new Vector3(sectionLength, 0, 0);
	}
}
