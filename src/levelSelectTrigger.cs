/*
 * Shows the object while the button sits at z -19 or lower and hides it above that. At exactly -19
 * both tests pass and the second wins, so the object hides.
 */
using UnityEngine;
[System.Serializable]
public class levelSelectTrigger : MonoBehaviour
{
	public GameObject @object;
	public Transform mainButton;
	
	public virtual void Update()
	{
		if (mainButton.transform.position.z <= -19)
		@object.gameObject.SetActiveRecursively(true);
		if (mainButton.transform.position.z >= -19)
		@object.gameObject.SetActiveRecursively(false);
	}
}
