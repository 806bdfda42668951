// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Game objects register with Engine when built and keep a component list whose first entry is
	/// the Transform their constructor adds; a component counts as alive only while its game object
	/// is not destroyed, and Transform stores local position and rotation and derives world values
	/// through its parent chain.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A component goes with its game object.
		public static implicit operator bool(Object o) => !(o is null) && !(o is Component c ? c.gameObject : o).destroyed;
		public static bool operator ==(Object a, Object b) => a ? (object)a == b : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other && this == other;
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj) => Destroy(obj, 0);
		public static void Destroy(Object obj, float t)
		{
			if (obj) Engine.destroys.Add((obj, Time.time + t));
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here and any other Object makes this cast throw,
			// while Unity also accepts a component, copies its whole game object and returns the
			// copied component.
			GameObject copy = GameObject.Clone((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
		public T GetComponentInChildren<T>() where T : class => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() where T : class =>
			activeInHierarchy ? Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray() : new T[0];

		internal IEnumerable<GameObject> Tree() =>
			new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Tree()));

		public Animation animation => GetComponent<Animation>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Camera camera => GetComponent<Camera>();

		/// <summary>
		/// Compares whole names only, so a path with slashes is not walked down the hierarchy as
		/// Unity does.
		/// </summary>
		public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
		/// <summary>
		/// An undefined tag just yields an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.tag == tag).ToArray();
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

		internal static GameObject Clone(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, active = original.active };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			foreach (Component c in original.components.Skip(1))
			{
				Component d = c.Copy();
				d.gameObject = copy;
				copy.components.Add(d);
			}
			foreach (Transform child in original.transform.children.ToList())
				Clone(child.gameObject, copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public new string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();

		public Animation animation => gameObject.animation;
		public AudioSource audio => gameObject.audio;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Camera camera => gameObject.camera;

		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) => Console.WriteLine(message);

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.invokes.Add(new Engine.Call { target = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		public void CancelInvoke(string methodName) =>
			Engine.invokes.RemoveAll(c => c.target == this && c.method == methodName);
		public bool IsInvoking(string methodName) =>
			Engine.invokes.Exists(c => c.target == this && c.method == methodName);

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get => localPos; set => localPos = value; }
		public Quaternion localRotation { get => localRot; set => localRot = value.normalized; }

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		// A root keeps its position exactly as set.
		public Vector3 position
		{
			get => parentTransform == null ? localPos : parentTransform.position + parentTransform.rotation * localPos;
			set => localPos = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRot : parentTransform.rotation * localRot;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value.normalized;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;

		public void Translate(Vector3 translation) => position += rotation * translation;

		public void Rotate(Vector3 eulers, Space relativeTo) =>
			rotation = relativeTo == Space.Self ? rotation * Quaternion.Euler(eulers) : Quaternion.Euler(eulers) * rotation;

		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 worldPosition)
		{
			if (worldPosition != position) rotation = Quaternion.LookRotation(worldPosition - position);
		}

		public Vector3 TransformDirection(float x, float y, float z) => rotation * new Vector3(x, y, z);
	}
}
