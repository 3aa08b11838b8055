/*
 * Marks the object in the editor Scene view with a bomb icon, a flyer icon, or both, according to
 * its flags.
 */
using UnityEngine;

[System.Serializable]
public class gizmos_paper : MonoBehaviour
{
	public bool bomb;
	
	public bool flyer;
	
	public void OnDrawGizmos ()
	{
		if (bomb)
		{
			Gizmos.DrawIcon(this.transform.position, "gizmoBomb.png");
		}
		
		if (flyer)
		{
			Gizmos.DrawIcon(this.transform.position, "gizmoFlyer.png");
		}
	}
}
