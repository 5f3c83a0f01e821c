// Stand-in for Unity's engine (UnityEngine): objects, components and transforms, written from what
// the scripts call. No renderer and no audio device stand behind it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		public static void Destroy(GameObject obj)
		{
			Engine.Destroy(obj);
		}

		/// <summary>Clones a prefab or scene object with all its components and their field values.</summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, position, rotation);
		}

		public static void DontDestroyOnLoad(GameObject target)
		{
			target.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool prefab;
		internal bool keep;
		internal bool destroyed;

		public GameObject(string name) : this(name, false)
		{
		}

		internal GameObject(string name, bool prefab)
		{
			this.name = name;
			this.prefab = prefab;
			transform = new Transform();
			Attach(transform);
			if (!prefab)
				Engine.Add(this);
		}

		public GameObject gameObject => this;

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return null;
		}

		/// <summary>Adds a component; on a scene object its Awake runs at once, as in Unity.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			if (!prefab && c is MonoBehaviour script)
				Engine.Send(script, "Awake");
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public static GameObject Find(string name)
		{
			return Engine.FindActive(o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.FindActive(o => o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy()
		{
			return (Component)MemberwiseClone();
		}

		/// <summary>Lets a cloned component stop sharing what Unity gives each instance of its own.</summary>
		internal virtual void Cloned()
		{
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.Schedule(this, methodName, time, 0f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.Schedule(this, methodName, time, repeatRate);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.Cancel(this, methodName);
		}
	}

	/// <summary>Position and rotation about z; children follow their parent's moves.</summary>
	public class Transform : Component
	{
		Vector3 local;
		readonly List<Transform> children = new List<Transform>();
		public Quaternion rotation = Quaternion.identity;
		public Transform parent { get; private set; }

		public Vector3 position
		{
			get => local;
			set
			{
				Vector3 moved = value - local;
				local = value;
				foreach (Transform child in children)
					child.position += moved;
			}
		}

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		/// <summary>Moves in the object's own space.</summary>
		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}
	}
}
