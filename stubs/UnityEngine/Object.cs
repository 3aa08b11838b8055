// Stand-in for the Unity engine (UnityEngine): its objects, components and scripts' base class.
// A plain engine with no rendering; Engine.cs holds the frame loop and the host's side.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object reads as null and as false, as in the engine.
		public static implicit operator bool(Object obj) { return !ReferenceEquals(obj, null) && !obj.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b) return !a && !b;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public static void Destroy(Object obj) { Engine.Destroy(obj, 0); }
		public static void Destroy(Object obj, float seconds) { Engine.Destroy(obj, seconds); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Instantiate(original, position, rotation); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject obj = target as GameObject ?? ((Component)target).gameObject;
			obj.kept = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject obj in Engine.objects)
			{
				if (!obj.activeInHierarchy) continue;
				if (type.IsInstanceOfType(obj)) found.Add(obj);
				foreach (Component component in obj.components)
					if (type.IsInstanceOfType(component)) found.Add(component);
			}
			var result = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(result);
			return result;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool kept;
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = (Transform)Attach(typeof(Transform));
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy { get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value) { Engine.SetActive(new[] { this }, value); }
		public void SetActiveRecursively(bool value) { Engine.SetActive(Engine.Tree(this), value); }
		public bool CompareTag(string tag) { return this.tag == tag; }

		internal Component Attach(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			var component = (T)Attach(typeof(T));
			Engine.Serialize(component);
			Engine.Awaken();
			return component;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
				if (type.IsInstanceOfType(component)) return component;
			return null;
		}
		public T[] GetComponents<T>()
		{
			var found = new List<T>();
			foreach (Component component in components)
				if (component is T match) found.Add(match);
			return found.ToArray();
		}

		public void SendMessage(string methodName, SendMessageOptions options) { Engine.Send(new[] { this }, methodName, null, false, options); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { Engine.Send(new[] { this }, methodName, value, value != null, options); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { Engine.Send(Engine.ActiveTree(this), methodName, null, false, options); }
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { Engine.Send(Engine.ActiveTree(this), methodName, value, value != null, options); }

		/// <summary>
		/// Compares each object's whole name; unlike Unity, a name with slashes is not followed as
		/// a path through parents and children.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject obj in Engine.objects)
				if (obj.name == name && obj.activeInHierarchy) return obj;
			return null;
		}

		/// <summary>
		/// A tag that no object uses gives an empty array here, while Unity throws for a tag not
		/// defined in its tag list.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(obj => obj.tag == tag && obj.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;

		// Turning a script on or off on an active object calls its OnEnable or OnDisable.
		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				if (this is MonoBehaviour script) Engine.Refresh(script);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, onEnabled, started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal readonly List<Invocation> invocations = new List<Invocation>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			var coroutine = new Coroutine { routine = routine };
			coroutines.Add(coroutine);
			Engine.Step(this, coroutine);
			return coroutine;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invocations.Add(new Invocation { methodName = methodName, due = Engine.time + time, rate = repeatRate });
		}
		public void CancelInvoke() { invocations.Clear(); }
		public void CancelInvoke(string methodName) { invocations.RemoveAll(call => call.methodName == methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal object waitingFor;
		internal double resumeAt;
		internal int yieldedFrame;
	}

	internal sealed class Invocation
	{
		internal string methodName;
		internal double due;
		internal float rate;
	}

	public class Transform : Component, IEnumerable<Transform>
	{
		Vector3 positionValue;
		Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// Rotation and scale are plain fields here and move no child, unlike Unity, where children
		/// follow a parent's rotation and scale.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Positions are world positions; moving a transform carries its children with it.
		public Vector3 position
		{
			get { return positionValue; }
			set
			{
				Vector3 shift = value - positionValue;
				positionValue = value;
				foreach (Transform child in children) child.position += shift;
			}
		}

		public Transform parent
		{
			get { return parentValue; }
			set
			{
				if (parentValue != null) parentValue.children.Remove(this);
				parentValue = value;
				if (value != null) value.children.Add(this);
			}
		}

		public IEnumerator<Transform> GetEnumerator() { return children.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}
