using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the engine stand-in afresh and builds its scene the way the host does.
public abstract class Scene
{
	protected Scene()
	{
		Engine.Reset();
	}

	protected static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	protected static void Scenes(params string[] names)
	{
		foreach (string name in names) Engine.scenes[name] = () => { };
	}

	protected static void Press(string button)
	{
		Input.PressButton(button);
		Engine.Frame();
	}

	protected static int Count(string name)
	{
		return UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == name);
	}

	protected static bool Played(string tween)
	{
		return iTweenEvent.played.Contains(tween);
	}
}
