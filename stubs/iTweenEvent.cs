// Stand-in for iTween's iTweenEvent, a named tween set up on an object in the scene. It animates nothing:
// each play is recorded in `played` as "object.tween", so the host can see which tween played where.
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTweenEvent : MonoBehaviour
{
	public static readonly List<string> played = new List<string>();
	public string tweenName;

	public static iTweenEvent GetEvent(GameObject obj, string name)
	{
		foreach (iTweenEvent tween in obj.GetComponents<iTweenEvent>())
			if (tween.tweenName == name) return tween;
		throw new ArgumentException("No iTweenEvent named '" + name + "' on GameObject '" + obj.name + "'.");
	}

	public void Play()
	{
		played.Add(gameObject.name + "." + tweenName);
	}
}
