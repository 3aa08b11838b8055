/*
 * Loops both idle clips and puts the mutoid's attack on a higher layer than idle. After 4 s it
 * blends attack in over the idle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class teaserAnmation : MonoBehaviour
{
	public  Animation mutoidAnim;

	public  Animation miniBossAnim;

	public virtual IEnumerator Start ()
	{
		miniBossAnim["idle"].wrapMode = WrapMode.Loop;
		mutoidAnim["idle"].wrapMode = WrapMode.Loop;
		mutoidAnim["idle"].layer = 1;
		mutoidAnim["attack"].layer = 2;
		yield return new WaitForSeconds(4);
		mutoidAnim.Blend("attack");
	}

}
