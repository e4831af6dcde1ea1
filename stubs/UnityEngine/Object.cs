// Stand-in for Unity's object model: Object, GameObject, Component, Transform, RectTransform and
// MonoBehaviour, with the members the game's scripts call. UnityPlayer runs them frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = string.Empty;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		// A destroyed object compares equal to null, as in Unity.
		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
				return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && IsNull(this);
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		/// <summary>
		/// Deferred to the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (!IsNull(obj))
				UnityPlayer.destroyQueue.Add(obj);
		}

		internal virtual void DestroyNow()
		{
			destroyed = true;
		}

		/// <summary>
		/// Copies a GameObject with its children and components.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied in this stub: a Component throws
			// InvalidCastException here, whereas Unity clones the component's object and returns
			// the copied component.
			GameObject copy = ((GameObject)original).Copy();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			UnityPlayer.Wake(copy);
			return copy;
		}

		/// <summary>
		/// Keeps the object's root across Application.LoadLevel.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.keep = true;
		}

		/// <summary>
		/// The components of type T on active objects, in hierarchy order.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return UnityPlayer.roots.ToList().SelectMany(r => r.GetComponentsInChildren<T>()).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;

		public Transform transform { get; private set; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject(string name)
		{
			this.name = name;
			// A new GameObject gets a RectTransform here, where Unity gives a plain Transform;
			// Copy casts transform to RectTransform and relies on this.
			transform = new RectTransform();
			transform.gameObject = this;
			components.Add(transform);
			UnityPlayer.roots.Add(this);
		}

		public void SetActive(bool value)
		{
			// Unlike Unity, no OnEnable or OnDisable is called; turning an object on only runs
			// Awake on behaviours that have not had it yet.
			active = value;
			if (value)
				UnityPlayer.Wake(this);
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		/// <summary>
		/// Self included; only objects active in the hierarchy count.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			if (activeInHierarchy)
				Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : Component
		{
			if (!active)
				return;
			found.AddRange(components.OfType<T>());
			foreach (Transform child in transform.children)
				child.gameObject.Collect(found);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			UnityPlayer.Wake(this);
			return component;
		}

		/// <summary>
		/// The first active object of that name, searched in hierarchy order.
		/// </summary>
		public static GameObject Find(string name)
		{
			return FindObjectsOfType<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == name);
		}

		internal GameObject Copy()
		{
			GameObject copy = new GameObject(name);
			copy.active = active;
			RectTransform from = (RectTransform)transform, to = (RectTransform)copy.transform;
			to.localScale = from.localScale;
			to.anchoredPosition = from.anchoredPosition;
			to.sizeDelta = from.sizeDelta;
			foreach (Component c in components.Skip(1))
				copy.components.Add(c.CopyTo(copy));
			foreach (Transform child in transform.children)
				child.gameObject.Copy().transform.SetParent(copy.transform);
			return copy;
		}

		internal override void DestroyNow()
		{
			if (destroyed)
				return;
			transform.SetParent(null);
			UnityPlayer.roots.Remove(this);
			foreach (Transform child in transform.children.ToList())
				child.gameObject.DestroyNow();
			foreach (Component c in components)
				c.destroyed = true;
			destroyed = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return gameObject.GetComponentsInChildren<T>();
		}

		internal virtual Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}

		internal override void DestroyNow()
		{
			if (gameObject.components.Remove(this))
				destroyed = true;
		}
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>
		/// A plain field: unlike Unity, it is not tied to the parent or to a local position, so
		/// moving a parent leaves its children where they were.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Transform parent { get { return parentTransform; } }
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// A direct child by name, inactive ones too.
		/// </summary>
		public Transform Find(string n)
		{
			return children.FirstOrDefault(c => c.name == n);
		}

		public Transform FindChild(string n)
		{
			return Find(n);
		}

		public void SetParent(Transform p)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			else
				UnityPlayer.roots.Remove(gameObject);
			parentTransform = p;
			if (p != null)
				p.children.Add(this);
			else if (!gameObject.destroyed)
				UnityPlayer.roots.Add(gameObject);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			// Unlike Unity, point is ignored and position stays as it is; only the z Euler angle
			// changes, by angle times axis.z.
			rotation = Quaternion.Euler(rotation.eulerAngles.x, rotation.eulerAngles.y, rotation.eulerAngles.z + angle * axis.z);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta;
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal string methodName;
		internal bool endOfFrame;
		internal double resumeAt;
		internal int resumeFrame;
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;
		internal List<Coroutine> coroutines = new List<Coroutine>();
		internal List<Invocation> invocations = new List<Invocation>();

		internal class Invocation
		{
			public string methodName;
			public double due;
			public float repeatRate;
		}

		internal override Component CopyTo(GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.CopyTo(owner);
			copy.awoken = copy.started = false;
			copy.coroutines = new List<Coroutine>();
			copy.invocations = new List<Invocation>();
			return copy;
		}

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invocations.Add(new Invocation { methodName = methodName, due = UnityPlayer.now + time, repeatRate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			invocations.RemoveAll(i => i.methodName == methodName);
		}

		/// <summary>
		/// Runs the routine to its first yield at once, then resumes it from the player loop.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			string typeName = routine.GetType().Name;
			Coroutine c = new Coroutine { routine = routine, methodName = typeName.StartsWith("<") ? typeName.Substring(1, typeName.IndexOf('>') - 1) : typeName };
			coroutines.Add(c);
			UnityPlayer.Step(this, c);
			return c;
		}

		public void StopCoroutine(string methodName)
		{
			// Matches on the iterator's method name, so coroutines started from an IEnumerator
			// stop too, which Unity's string overload does not do.
			coroutines.RemoveAll(c => c.methodName == methodName);
		}

		public void StopAllCoroutines()
		{
			coroutines.Clear();
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}
