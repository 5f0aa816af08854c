// Stand-in for the Unity engine's object model (not Unity): game objects, components, behaviours
// and transforms, with only the members that the game's scripts and the host use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		public static void Destroy(Object obj)
		{
			if (obj is GameObject go)
			{
				go.destroyed = true;
				EngineHost.Objects.Remove(go);
			}
		}

		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }

		/// <summary>
		/// Adds the object to the scene being built; RectTransform among the types gives it a UI transform.
		/// </summary>
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = (Transform)AddComponent(types.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
			EngineHost.Objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value)
				EngineHost.AwakeActive();
		}

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		/// <summary>
		/// Only active objects are found.
		/// </summary>
		public static GameObject Find(string name)
		{
			return EngineHost.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				OnEnabledChanged();
			}
		}

		protected virtual void OnEnabledChanged() { }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { EngineHost.Schedule(this, methodName, time); }

		public static void print(object message) { Console.WriteLine(message); }

		/// <summary>
		/// Calls a message method, private ones too, if the script has it.
		/// </summary>
		internal void Send(string methodName, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				EngineHost.Guard(GetType().Name + "." + methodName, () => method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null));
		}
	}

	public class Transform : Component
	{
		Vector3 angles;
		public Vector3 position;
		public Transform parent;

		/// <summary>
		/// Rotations are kept as Euler angles in degrees, each within 0 to 360.
		/// </summary>
		public Vector3 eulerAngles
		{
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(angles.x, angles.y, angles.z); }
			set { eulerAngles = value.euler; }
		}

		static float Wrap(float degrees)
		{
			degrees %= 360f;
			return degrees < 0 ? degrees + 360f : degrees;
		}

		public void Rotate(Vector3 eulers) { eulerAngles = angles + eulers; }

		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

		public void Translate(float x, float y, float z)
		{
			if (this is RectTransform rect)
				rect.anchoredPosition += new Vector2(x, y);
			else
				position += new Vector3(x, y, z);
		}

		public void LookAt(Transform target) { LookAt(target.position); }

		/// <summary>
		/// Points the forward (z) axis at the point, y up: yaw about y, then pitch, positive downwards.
		/// </summary>
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			double toDegrees = 180 / Math.PI;
			float yaw = (float)(Math.Atan2(d.x, d.z) * toDegrees);
			float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * toDegrees);
			eulerAngles = new Vector3(pitch, yaw, 0);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}
}
