// Stand-in for Unity's built-in components: camera, physics, animation, audio and renderers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main => Engine.Live().Where(g => g.tag == "MainCamera")
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		public Ray ViewportPointToRay(Vector3 position)
		{
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			Vector3 local = new Vector3((2 * position.x - 1) * tan * Screen.width / Screen.height, (2 * position.y - 1) * tan, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) =>
			Raycast(new Ray(origin, direction), out hitInfo, float.PositiveInfinity);

		// The nearest enabled collider of an active object, skipping any that holds the origin.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			Vector3 d = ray.direction.normalized;
			foreach (Collider c in Engine.Colliders())
			{
				// The box centre is always the object's position and the box never turns or
				// scales. In Unity a BoxCollider has a center offset and follows its transform's
				// rotation and scale.
				Vector3 min = c.transform.position - c.HalfSize(), max = c.transform.position + c.HalfSize();
				float near = 0, far = maxDistance;
				int axis = -1;
				bool inside = true;
				for (int i = 0; i < 3; i++)
				{
					float o = Get(ray.origin, i), v = Get(d, i), lo = Get(min, i), hi = Get(max, i);
					inside &= o > lo && o < hi;
					if (Math.Abs(v) < 1e-9f)
					{
						if (o < lo || o > hi) far = -1;
						continue;
					}
					float t1 = (lo - o) / v, t2 = (hi - o) / v;
					if (t1 > t2) (t1, t2) = (t2, t1);
					if (t1 > near) { near = t1; axis = i; }
					far = Math.Min(far, t2);
				}
				if (inside || near > far || axis < 0 || near >= hitInfo.distance) continue;
				Vector3 normal = Vector3.zero;
				if (axis == 0) normal.x = -Math.Sign(d.x); else if (axis == 1) normal.y = -Math.Sign(d.y); else normal.z = -Math.Sign(d.z);
				hitInfo = new RaycastHit { point = ray.origin + d * near, normal = normal, collider = c, distance = near };
			}
			return hitInfo.collider != null;
		}

		static float Get(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
	}

	// Every collider is treated as an axis-aligned box around its object.
	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal abstract Vector3 HalfSize();

		internal bool Overlaps(Collider other)
		{
			Vector3 d = transform.position - other.transform.position, h = HalfSize() + other.HalfSize();
			return Math.Abs(d.x) < h.x && Math.Abs(d.y) < h.y && Math.Abs(d.z) < h.z;
		}

		internal Rigidbody Body()
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t.rigidbody != null) return t.rigidbody;
			return null;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		internal override Vector3 HalfSize() => size / 2;
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2;
		internal override Vector3 HalfSize() => new Vector3(radius, height / 2, radius);
	}

	public class Collision
	{
		public Collider collider;
		public Collision(Collider other) { collider = other; }
		public GameObject gameObject => collider.gameObject;
	}

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePosition = 14, FreezeAll = 126 }

	/// <summary>
	/// Nothing moves a body by itself here: there is no gravity or velocity. In Unity a Rigidbody
	/// falls under gravity by default.
	/// </summary>
	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
		public bool freezeRotation;
		public Vector3 position => transform.position;

		public void MovePosition(Vector3 position)
		{
			if ((constraints & RigidbodyConstraints.FreezePosition) == 0) transform.position = position;
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationClip : Object
	{
		public float length { get; set; }
	}

	public class AnimationState
	{
		public int layer;
		public float speed = 1;
		public WrapMode wrapMode;
		internal float length = 1, start;
		internal bool playing;

		internal AnimationState Copy() => (AnimationState)MemberwiseClone();

		internal bool Running => playing && (wrapMode == WrapMode.Loop || wrapMode == WrapMode.ClampForever || Time.time - start < length / speed);
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>
		/// An unknown name quietly creates a new state here; Unity returns null.
		/// </summary>
		public AnimationState this[string name] =>
			states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState();

		public void Play(string animation) => Play(animation, PlayMode.StopSameLayer);

		// A clip that is still running goes on; one that has ended starts again.
		public void Play(string animation, PlayMode mode)
		{
			AnimationState state = this[animation];
			foreach (AnimationState other in states.Values)
				if (other != state && (mode == PlayMode.StopAll || other.layer == state.layer)) other.playing = false;
			if (state.Running) return;
			state.playing = true;
			state.start = Time.time;
		}

		public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { length = clip.length };

		public void Stop(string name) => this[name].playing = false;
		public bool IsPlaying(string name) => states.TryGetValue(name, out AnimationState s) && s.Running;

		internal override Component Copy()
		{
			Animation copy = (Animation)base.Copy();
			copy.states = states.ToDictionary(p => p.Key, p => p.Value.Copy());
			return copy;
		}
	}

	public class AudioClip : Object { }

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) => PlayClipAtPoint(clip, transform.position);
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound " + clip?.name);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class TrailRenderer : Renderer
	{
		public float time;
	}

	public class SkinnedMeshRenderer : Renderer { }
}
