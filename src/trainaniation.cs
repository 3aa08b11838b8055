/*
 * Loops the TrainBackground clip at Speedage, default 1. The speed is applied once in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class trainaniation : MonoBehaviour
{
	public  Animation trainAnim;

	public  float Speedage;

	public  trainaniation ()
	{
		Speedage = 1F;
	}

	public virtual void Start ()
	{
		trainAnim["TrainBackground"].wrapMode = WrapMode.Loop;
		trainAnim["TrainBackground"].speed = Speedage;
	}

}
