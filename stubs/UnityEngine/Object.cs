/*
 * Stand-in for the Unity engine (not Unity's code): objects, components and the scripts' base
 * class, with only the members that the game's scripts call and the example needs.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		// As in Unity, a destroyed object counts as false.
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.Gone;

		internal virtual bool Gone => destroyed;

		internal Object Copy() => (Object)MemberwiseClone();

		/// <summary>
		/// Unity can also clone a component; this stub casts the original to GameObject, so any
		/// other type throws InvalidCastException.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)(Object)Engine.Clone((GameObject)(Object)original, position, rotation);
		}

		/// <summary>
		/// Only a GameObject is destroyed here. A component passed in is ignored, where Unity would
		/// remove that component.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject go) Engine.Kill(go);
		}

		public static void Destroy(Object obj, float t) => Engine.DestroyLater(obj, t);

		/// <summary>
		/// Unity also takes a component here and keeps its GameObject; this stub casts to
		/// GameObject, so a component throws.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).persistent = true;
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool active = true;
		internal bool persistent;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Engine.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
			if (value) Engine.Wake();
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = Attach(new T());
			Engine.Wake();
			return c;
		}

		internal T Attach<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live(o => o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool Gone => gameObject.destroyed;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => Engine.Later(this, methodName, time);
	}

	// Positions are kept in world space; the parent only decides activeInHierarchy.
	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Transform parent { get; set; }

		public Vector3 up
		{
			get
			{
				var a = localRotation.eulerAngles.z * System.MathF.PI / 180;
				return new Vector3(-System.MathF.Sin(a), System.MathF.Cos(a), 0);
			}
		}

		public void Rotate(Vector3 eulers) => localRotation = Quaternion.Euler(localRotation.eulerAngles + eulers);
	}
}
