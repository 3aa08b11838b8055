// Stand-in for the Unity engine's built-in components. What they would show or play is kept as state
// that the host can read; colliders do the little physics the scripts rely on.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// A box of the given size around its object's position.
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		/// <summary>
		/// Unity keeps size on BoxCollider, not on the Collider base. Here every collider,
		/// CharacterController included, is a box of this size.
		/// </summary>
		public Vector3 size = Vector3.one;

		internal bool Overlaps(Collider other)
		{
			Vector3 gap = transform.position - other.transform.position;
			return Math.Abs(gap.x) < (size.x + other.size.x) / 2 && Math.Abs(gap.y) < (size.y + other.size.y) / 2
				&& Math.Abs(gap.z) < (size.z + other.size.z) / 2;
		}
	}

	public class CharacterController : Collider
	{
		public bool isGrounded;

		// Moves by motion; falling onto a solid collider stops on top of it.
		public void Move(Vector3 motion)
		{
			// Unity's Move returns collision flags and slides along walls. This Move only lands on
			// the tops of solids while not rising, and sideways motion passes through them.
			Vector3 target = transform.position + motion;
			float bottom = transform.position.y - size.y / 2;
			isGrounded = false;
			if (motion.y <= 0)
				foreach (Collider solid in Engine.Solids(this))
				{
					float top = solid.transform.position.y + solid.size.y / 2;
					Vector3 gap = target - solid.transform.position;
					if (bottom >= top - 0.001f && target.y - size.y / 2 <= top && Math.Abs(gap.x) < (size.x + solid.size.x) / 2 && Math.Abs(gap.z) < (size.z + solid.size.z) / 2)
					{
						target.y = top + size.y / 2;
						isGrounded = true;
					}
				}
			transform.position = target;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			float distance = (transform.position - explosionPosition).magnitude;
			if (distance > explosionRadius) return;
			explosionPosition.y -= upwardsModifier;
			velocity += (transform.position - explosionPosition).normalized * explosionForce * (1 - distance / explosionRadius);
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			var found = new List<Collider>();
			foreach (GameObject obj in Engine.objects)
				if (obj.activeInHierarchy)
					foreach (Component component in obj.components)
						if (component is Collider collider && collider.enabled)
						{
							Vector3 gap = position - collider.transform.position, half = collider.size / 2;
							var nearest = new Vector3(Math.Max(-half.x, Math.Min(half.x, gap.x)), Math.Max(-half.y, Math.Min(half.y, gap.y)), Math.Max(-half.z, Math.Min(half.z, gap.z)));
							if ((gap - nearest).magnitude <= radius) found.Add(collider);
						}
			return found.ToArray();
		}
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = new Color(1, 1, 1, 1);
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { return offsets.TryGetValue(propertyName, out Vector2 offset) ? offset : new Vector2(0, 0); }
		internal Material Copy() { return (Material)MemberwiseClone(); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material materialValue;
		public Material material { get { return materialValue ?? (materialValue = new Material()); } set { materialValue = value; } }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public int timesPlayed;
		/// <summary>
		/// isPlaying stays true once set, whereas in Unity it turns false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; timesPlayed++; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public enum WrapMode { Default, Once, Loop }

	public class AnimationState
	{
		public WrapMode wrapMode;
		public float speed = 1;
		public int layer;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode;
		public string playing;

		public void AddClip(string clipName) { clips[clipName] = new AnimationState(); }
		public AnimationState this[string clipName] { get { return clips.TryGetValue(clipName, out AnimationState state) ? state : null; } }
		public void Play(string clipName) { playing = clipName; }
		public void CrossFade(string clipName) { playing = clipName; }
		public void Blend(string clipName) { playing = clipName; }
		public void Stop() { playing = null; }
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}
}
