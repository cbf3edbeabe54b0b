// The engine's stand-in (Unity is not here): objects, components, transforms and SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object equals null, as in the engine
		static bool Gone(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = ((GameObject)original).Clone(null, original.name + "(Clone)");
			clone.transform.rotation = rotation;
			clone.transform.position = position;
			foreach (GameObject go in clone.Tree()) go.Call("Awake");
			return clone;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		/// <summary>
		/// Only GameObjects can be destroyed in this stub: a component fails the cast, unlike
		/// Unity, which removes just that component.
		/// </summary>
		public static void Destroy(Object obj, float t) { Engine.Destroy((GameObject)obj, t); }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.scene.ToArray())
			{
				if (go is T) found.Add((T)(Object)go);
				found.AddRange(go.components.OfType<T>());
			}
			return found.ToArray();
		}

		internal Object Copy() { return (Object)MemberwiseClone(); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal List<Component> components = new List<Component>();
		internal bool inScene;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			inScene = true;
			Engine.scene.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			// No Awake runs on adding in this stub, unlike Unity, which calls a new script's Awake
			// at once; here scripts are woken only by LoadLevel and Instantiate.
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// Undefined tags give null here rather than an error, unlike Unity, which throws for a
			// tag not in its tag list.
			return Engine.scene.FirstOrDefault(go => go.tag == tag && !go.destroyed);
		}

		// This object and all below it, parents first
		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (Transform child in transform.children.ToArray())
				foreach (GameObject go in child.gameObject.Tree()) yield return go;
		}

		internal GameObject Clone(Transform parent, string cloneName)
		{
			GameObject clone = new GameObject(cloneName) { tag = tag, layer = layer };
			clone.components.Clear();
			foreach (Component c in components)
			{
				Component copy = (Component)c.Copy();
				copy.gameObject = clone;
				copy.Reset();
				clone.components.Add(copy);
			}
			clone.transform.parent = parent;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Clone(clone.transform, child.name);
			return clone;
		}

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		// Calls the method of that name on every script of this object
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Call(methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal bool Call(string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
				received |= script.Invoke(methodName, value);
			return received;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }

		// Engine state that a clone does not take over from its original
		internal virtual void Reset() { destroyed = false; }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override void Reset() { base.Reset(); started = false; }

		// Calls this script's method of that name (any access, none or one parameter), if it has one
		internal bool Invoke(string methodName, object value = null)
		{
			MethodInfo m = Method(GetType(), methodName);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			Type type = ps.Length == 0 ? null : ps[0].ParameterType;
			object[] args = type == null ? null : new[] { value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type) };
			m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
			return true;
		}

		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo Method(Type type, string name)
		{
			MethodInfo m;
			if (!methods.TryGetValue((type, name), out m))
			{
				for (Type t = type; t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(type, name)] = m;
			}
			return m;
		}
	}

	public class Transform : Component
	{
		Vector3 worldPosition;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		/// <summary>
		/// A plain field in this stub: setting it does not turn children, unlike Unity, where
		/// children turn and swing round with their parent.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		// World position; children keep their offset from it
		public Vector3 position
		{
			get { return worldPosition; }
			set
			{
				Vector3 delta = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children) child.position += delta;
			}
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// Setting it keeps the world position
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Transform GetChild(int index) { return children[index]; }

		public void Rotate(Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles); }

		internal override void Reset()
		{
			base.Reset();
			parentTransform = null;
			children = new List<Transform>();
		}
	}
}
