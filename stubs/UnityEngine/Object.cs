// Stand-in for UnityEngine's object model (Object, GameObject, Component, MonoBehaviour,
// Transform). Life-cycle calls and frames come from Engine, the stand-in's host side.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		public static void Destroy(Object obj)
		{
			(obj as GameObject)?.destroy();
		}

		/// <summary>
		/// Only prefab templates from Resources are instantiated: their builder makes the copy.
		/// </summary>
		public static T Instantiate<T>(T original, Vector2 position, Quaternion rotation) where T : Object
		{
			GameObject copy = Engine.instantiate(original as GameObject);
			copy.transform.position = position;
			return copy as T;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).keep = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		internal bool keep;
		internal string scene;
		internal System.Action<GameObject> builder;

		public Transform transform { get; }

		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool live)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			if (live)
			{
				Engine.add(this);
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			Engine.added(component);
			return component;
		}

		/// <summary>
		/// The first component of type T or derived from it, else null.
		/// </summary>
		public T GetComponent<T>() where T : class
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// The first component whose class has this name, else null.
		/// </summary>
		public Component GetComponent(string type)
		{
			return components.Find(component => component.GetType().Name == type);
		}

		public T[] GetComponents<T>() where T : class
		{
			return components.OfType<T>().ToArray();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		/// <summary>
		/// Calls the method of that name, public or not, on every script of this object.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
			{
				component.call(methodName);
			}
		}

		internal void destroy()
		{
			if (destroyed)
			{
				return;
			}
			destroyed = true;
			Engine.remove(this);
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.destroy();
			}
			transform.SetParent(null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		internal bool started;

		internal virtual void awake()
		{
		}

		internal virtual void start()
		{
		}

		internal void call(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, System.Type.EmptyTypes);
			try
			{
				method?.Invoke(this, null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	public class MonoBehaviour : Component
	{
		internal override void awake()
		{
			call("Awake");
		}

		internal override void start()
		{
			call("Start");
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.startCoroutine(this, routine);
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform parent { get; private set; }

		public Vector2 position { get; set; }

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}
	}
}
