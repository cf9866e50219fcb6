// Stand-in for the Unity 4 engine (not rebuilt): objects, components and messages, enough for the game's
// scripts to run. No physics and no rendering: the host moves objects and reports what touches what.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool pendingDestroy, destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		public override string ToString()
		{
			return name;
		}

		/// <summary>
		/// Only a GameObject can be copied here, and a component throws an invalid cast; Unity
		/// copies the component's object and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject copy = ((GameObject)original).Clone(null);
			Host.Report("+ " + copy.name + " " + copy.transform.position);
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Clone(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Report("+ " + copy.name + " " + position);
			return copy;
		}

		/// <summary>Takes effect at the end of the frame; until then the object gets no more messages.</summary>
		public static void Destroy(Object obj)
		{
			obj.pendingDestroy = true;
			Host.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).keep = true;
		}

		/// <summary>
		/// Inactive objects are included here; Unity returns only active ones.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			if (type == typeof(GameObject))
				return Host.scene.ToArray();
			return Host.scene.SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, keep;

		public Transform transform { get; private set; }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.scene.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelf != value)
				Host.Report(name + (value ? " shown" : " hidden"));
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Add(new T());
		}

		/// <summary>The type is looked up by name in every loaded assembly.</summary>
		public Component AddComponent(string className)
		{
			foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(className) ?? assembly.GetType("UnityEngine." + className);
				if (type != null && typeof(Component).IsAssignableFrom(type))
					return Add((Component)Activator.CreateInstance(type));
			}
			return null;
		}

		Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Inactive children are searched too here; Unity 4 finds components only on active
		/// objects.
		/// </summary>
		public T GetComponentInChildren<T>() where T : Component
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform)
				found = found ?? child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		/// <summary>Calls the method of that name on every component of this object that has one.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
				Host.Call(component, methodName, value);
		}

		/// <summary>A name with slashes is a path: each name is the parent of the next.</summary>
		public static GameObject Find(string name)
		{
			string[] names = name.Split('/');
			foreach (GameObject candidate in Host.scene)
			{
				Transform step = candidate.transform;
				int i = names.Length - 1;
				while (step != null && i >= 0 && step.name == names[i])
				{
					step = step.parent;
					i--;
				}
				if (i < 0 && candidate.activeInHierarchy)
					return candidate;
			}
			return null;
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name + (parent == null ? "(Clone)" : ""));
			copy.activeSelf = activeSelf;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components.Where(c => !(c is Transform)))
				copy.Add(component.Copy());
			foreach (Transform child in transform)
				child.gameObject.Clone(copy.transform);
			return copy;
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

		internal Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		/// <summary>
		/// Unlike Unity, a disabled behaviour still gets Start, Update, OnGUI and every other
		/// message from the host.
		/// </summary>
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled != value)
					Host.Report(name + " " + GetType().Name + (value ? " enabled" : " disabled"));
				isEnabled = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs to the first yield now, then on in later frames.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Host.StartCoroutine(this, routine);
		}
	}
}
