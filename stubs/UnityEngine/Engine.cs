// Stand-in for the Unity engine's player loop, and the host's side of it: the host registers a builder for
// each scene by name, loads the first one, sets input and runs frames, then reads what the scripts changed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 0.02f;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static double time;
		internal static int frameCount;
		static bool building;
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static readonly List<KeyValuePair<string, bool>> pendingLoads = new List<KeyValuePair<string, bool>>();
		static List<KeyValuePair<Collider, Collider>> touching = new List<KeyValuePair<Collider, Collider>>();
		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();

		// Starts afresh: no objects, no saved prefs, time 0, no input.
		public static void Reset()
		{
			objects.Clear(); doomed.Clear(); pendingLoads.Clear(); touching.Clear(); scenes.Clear();
			time = 0; frameCount = 0; Time.timeScale = 1; Time.deltaTime = 0;
			Application.loadedLevelName = ""; Application.hasQuit = false;
			Physics.gravity = new Vector3(0, -9.81f, 0);
			PlayerPrefs.DeleteAll();
			Input.Reset();
			InControl.InputManager.ActiveDevice = new InControl.InputDevice();
			iTweenEvent.played.Clear();
			Gizmos.icons.Clear();
		}

		// Loads a scene at once, as the first scene of a run.
		public static void Load(string name)
		{
			pendingLoads.Add(new KeyValuePair<string, bool>(name, false));
			LoadPending();
		}

		public static void Load(string name, Action build)
		{
			scenes[name] = build;
			Load(name);
		}

		// Scene data made short: a blank placeholder object, with a renderer, text, sound and particles, and
		// the named tweens.
		public static GameObject Placeholder(string name, params string[] tweens)
		{
			var obj = new GameObject(name);
			foreach (Type type in new[] { typeof(Renderer), typeof(TextMesh), typeof(AudioSource), typeof(ParticleSystem) }) obj.Attach(type);
			foreach (string tween in tweens) ((iTweenEvent)obj.Attach(typeof(iTweenEvent))).tweenName = tween;
			return obj;
		}

		// Gives each engine-typed public field of a script that the scene left unset a placeholder named
		// after the field (a blank texture for a Texture).
		public static void Fill(Component script, params string[] tweens)
		{
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type type = field.FieldType;
				if (field.GetValue(script) != null || typeof(MonoBehaviour).IsAssignableFrom(type) || !typeof(Object).IsAssignableFrom(type)) continue;
				if (type == typeof(Texture))
				{
					field.SetValue(script, new Texture { name = field.Name });
					continue;
				}
				GameObject obj = Placeholder(field.Name, tweens);
				field.SetValue(script, type == typeof(GameObject) ? obj : obj.GetComponent(type) ?? obj.Attach(type));
			}
		}

		public static void Run(float seconds)
		{
			for (int frame = 0; frame < Math.Round(seconds / frameTime); frame++) Frame();
		}

		public static void Frame()
		{
			frameCount++;
			// Every frame advances by exactly frameTime scaled by timeScale, where Unity's
			// deltaTime follows the real frame length.
			Time.deltaTime = frameTime * Time.timeScale;
			time += Time.deltaTime;
			foreach (MonoBehaviour script in Live())
				if (!script.started && script.onEnabled)
				{
					script.started = true;
					Call(script, "Start", null, false);
				}
			// FixedUpdate runs once per frame instead of on its own timestep.
			if (Time.timeScale > 0) Message("FixedUpdate");
			Triggers();
			Message("Update");
			foreach (MonoBehaviour script in Live())
			{
				foreach (Invocation call in script.invocations.ToArray())
					while (script.invocations.Contains(call) && call.due <= time + 1e-6)
					{
						if (call.rate < 0) script.invocations.Remove(call);
						else call.due += call.rate;
						Call(script, call.methodName, null, false);
					}
				foreach (Coroutine coroutine in script.coroutines.ToArray())
					if (script.coroutines.Contains(coroutine) && (coroutine.waitingFor is WaitForSeconds ? time + 1e-6 >= coroutine.resumeAt : frameCount > coroutine.yieldedFrame))
						Step(script, coroutine);
			}
			Message("LateUpdate");
			foreach (var entry in doomed.ToArray())
				if (entry.Value <= time + 1e-6)
				{
					doomed.Remove(entry);
					DestroyNow(entry.Key);
				}
			LoadPending();
		}

		static void Message(string methodName)
		{
			foreach (MonoBehaviour script in Live())
				if (script.started && script.onEnabled) Call(script, methodName, null, false);
		}

		static List<MonoBehaviour> Live()
		{
			var scripts = new List<MonoBehaviour>();
			foreach (GameObject obj in objects.ToArray())
				foreach (Component component in obj.components)
					if (component is MonoBehaviour script) scripts.Add(script);
			return scripts;
		}

		internal static void Step(MonoBehaviour script, Coroutine coroutine)
		{
			if (!Invoke(() => coroutine.routine.MoveNext()))
			{
				script.coroutines.Remove(coroutine);
				return;
			}
			coroutine.waitingFor = coroutine.routine.Current;
			coroutine.yieldedFrame = frameCount;
			if (coroutine.waitingFor is WaitForSeconds wait) coroutine.resumeAt = time + wait.seconds;
		}

		static T Invoke<T>(Func<T> action)
		{
			// An exception in a script method propagates out of Frame and ends the host's run,
			// where Unity logs it and carries on.
			try { return action(); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		// Calls a script's method by name, public or private, with one argument or none; one that returns
		// IEnumerator runs as a coroutine. Returns false where the script has no such method.
		static bool Call(MonoBehaviour script, string methodName, object value, bool hasValue)
		{
			Type type = script.GetType();
			string key = type.FullName + ":" + methodName;
			if (!methods.TryGetValue(key, out MethodInfo[] found))
				methods[key] = found = Array.FindAll(type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic), m => m.Name == methodName && m.GetParameters().Length <= 1);
			MethodInfo method = Array.Find(found, m => m.GetParameters().Length == (hasValue ? 1 : 0)) ?? (hasValue ? Array.Find(found, m => true) : null);
			if (method == null) return false;
			object result = Invoke(() => method.Invoke(script, method.GetParameters().Length == 1 ? new[] { value } : null));
			if (result is IEnumerator routine) script.StartCoroutine(routine);
			return true;
		}

		internal static void Send(IEnumerable<GameObject> targets, string methodName, object value, bool hasValue, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject obj in targets)
				foreach (Component component in obj.components.ToArray())
					if (component is MonoBehaviour script && Call(script, methodName, value, hasValue)) received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal static List<GameObject> Tree(GameObject root)
		{
			var tree = new List<GameObject> { root };
			foreach (Transform child in root.transform.children) tree.AddRange(Tree(child.gameObject));
			return tree;
		}

		internal static List<GameObject> ActiveTree(GameObject root)
		{
			return Tree(root).FindAll(obj => obj == root || obj.activeInHierarchy);
		}

		internal static void SetActive(IEnumerable<GameObject> targets, bool value)
		{
			var touched = new List<GameObject>();
			foreach (GameObject obj in targets)
			{
				obj.activeSelfValue = value;
				touched.AddRange(Tree(obj));
			}
			foreach (GameObject obj in touched)
				foreach (Component component in obj.components.ToArray())
					if (component is MonoBehaviour script) Refresh(script);
		}

		// Brings a script's Awake, OnEnable and OnDisable in line with its object's state.
		internal static void Refresh(MonoBehaviour script)
		{
			if (building || script.destroyed) return;
			bool active = script.gameObject.activeInHierarchy;
			if (active && !script.awake)
			{
				script.awake = true;
				Call(script, "Awake", null, false);
			}
			if (active && script.enabled && !script.onEnabled)
			{
				script.onEnabled = true;
				Call(script, "OnEnable", null, false);
			}
			else if ((!active || !script.enabled) && script.onEnabled)
			{
				script.onEnabled = false;
				Call(script, "OnDisable", null, false);
			}
			if (!script.gameObject.activeInHierarchy) script.coroutines.Clear();
		}

		internal static void Awaken()
		{
			foreach (MonoBehaviour script in Live()) Refresh(script);
		}

		// Public array and string fields that the scene leaves unset read as empty, as the engine's
		// serializer leaves them.
		internal static void Serialize(Component component)
		{
			foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (field.GetValue(component) != null) continue;
				if (field.FieldType.IsArray) field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
				if (field.FieldType == typeof(string)) field.SetValue(component, "");
			}
		}

		internal static void Destroy(Object obj, float seconds)
		{
			if (obj) doomed.Add(new KeyValuePair<Object, double>(obj, time + seconds));
		}

		static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is Component component)
			{
				if (component is MonoBehaviour script)
				{
					if (script.onEnabled) Call(script, "OnDisable", null, false);
					if (script.awake) Call(script, "OnDestroy", null, false);
					script.coroutines.Clear();
					script.invocations.Clear();
				}
				component.gameObject.components.Remove(component);
				component.destroyed = true;
				return;
			}
			var gameObject = (GameObject)obj;
			foreach (Transform child in gameObject.transform.children.ToArray()) DestroyNow(child.gameObject);
			foreach (Component part in gameObject.components.ToArray())
				if (part is MonoBehaviour) DestroyNow(part);
			foreach (Component part in gameObject.components) part.destroyed = true;
			gameObject.transform.parent = null;
			gameObject.destroyed = true;
			objects.Remove(gameObject);
		}

		internal static void LoadLevel(string name, bool additive)
		{
			pendingLoads.Add(new KeyValuePair<string, bool>(name, additive));
		}

		// A load takes effect at the end of the frame: all that DontDestroyOnLoad did not keep goes, then
		// the host builds the scene of that name.
		static void LoadPending()
		{
			foreach (var load in pendingLoads.ToArray())
			{
				pendingLoads.Remove(load);
				if (!scenes.TryGetValue(load.Key, out Action build))
				{
					Debug.LogError("Level '" + load.Key + "' couldn't be loaded because it is not a scene of this host.");
					continue;
				}
				if (!load.Value)
					foreach (GameObject obj in objects.ToArray())
						if (obj.transform.parent == null && !obj.kept) DestroyNow(obj);
				Application.loadedLevelName = load.Key;
				building = true;
				try { build(); }
				finally { building = false; }
				Awaken();
			}
		}

		// Clones an object with its children and its components' field values; references within the
		// clone point at the clone's own parts.
		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var copies = new Dictionary<Object, Object>();
			GameObject copy = Clone(source, copies);
			copy.name = source.name + "(Clone)";
			foreach (var pair in copies)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, copies);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Awaken();
			return copies[original];
		}

		static GameObject Clone(GameObject source, Dictionary<Object, Object> copies)
		{
			var copy = new GameObject(source.name) { tag = source.tag, activeSelfValue = source.activeSelfValue };
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			copy.transform.position = source.transform.position;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.rotation = source.transform.rotation;
			foreach (Component component in source.components)
				if (!(component is Transform)) copies[component] = copy.Attach(component.GetType());
			foreach (Transform child in source.transform.children)
				Clone(child.gameObject, copies).transform.parent = copy.transform;
			return copy;
		}

		static void CopyFields(Component source, Component copy, Dictionary<Object, Object> copies)
		{
			// Private fields are copied as well, whereas Unity's Instantiate copies only
			// serialized fields and leaves the rest at their defaults.
			for (Type type = source.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(source);
					if (value is Object part && copies.ContainsKey(part)) value = copies[part];
					else if (value is Material material) value = material.Copy();
					else if (value is Object[] parts)
					{
						var array = (Object[])parts.Clone();
						for (int i = 0; i < array.Length; i++)
							if (array[i] != null && copies.ContainsKey(array[i])) array[i] = copies[array[i]];
						value = array;
					}
					field.SetValue(copy, value);
				}
		}

		// Each frame, a pair of enabled colliders on active objects, one of them a trigger, that starts or
		// stops overlapping sends OnTriggerEnter or OnTriggerExit to the scripts of both objects.
		static void Triggers()
		{
			var colliders = new List<Collider>();
			foreach (GameObject obj in objects)
				if (obj.activeInHierarchy)
					foreach (Component component in obj.components)
						if (component is Collider collider && collider.enabled) colliders.Add(collider);
			var now = new List<KeyValuePair<Collider, Collider>>();
			// Unlike in Unity, a trigger pair here needs no Rigidbody on either side, and
			// OnTriggerStay is never sent.
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if ((colliders[i].isTrigger || colliders[j].isTrigger) && colliders[i].gameObject != colliders[j].gameObject && colliders[i].Overlaps(colliders[j]))
						now.Add(new KeyValuePair<Collider, Collider>(colliders[i], colliders[j]));
			foreach (var pair in touching)
				if (!now.Contains(pair) && colliders.Contains(pair.Key) && colliders.Contains(pair.Value)) Touch(pair, "OnTriggerExit");
			foreach (var pair in now)
				if (!touching.Contains(pair)) Touch(pair, "OnTriggerEnter");
			touching = now;
		}

		static void Touch(KeyValuePair<Collider, Collider> pair, string message)
		{
			Send(new[] { pair.Key.gameObject }, message, pair.Value, true, SendMessageOptions.DontRequireReceiver);
			Send(new[] { pair.Value.gameObject }, message, pair.Key, true, SendMessageOptions.DontRequireReceiver);
		}

		internal static IEnumerable<Collider> Solids(Collider self)
		{
			foreach (GameObject obj in objects)
				if (obj.activeInHierarchy && obj != self.gameObject)
					foreach (Component component in obj.components)
						if (component is Collider collider && collider.enabled && !collider.isTrigger) yield return collider;
		}
	}
}
