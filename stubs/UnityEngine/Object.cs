// Stand-in for the Unity engine's object model (not the engine's code): Object, GameObject, Component,
// Behaviour, MonoBehaviour and Transform, written from the calls in src/. The scene they live in and
// the frame loop that calls the scripts are in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Tracks scene objects, their components and a parent-child hierarchy, and treats destroyed
	/// objects as null, as Unity does.
	/// </summary>
	public class Object
	{
		public string name = "";
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		// Copies a scene object or a template into the scene (its Awakes run at once) at the given place.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Any Object that is neither a Component nor a GameObject fails this cast with an
			// InvalidCastException, whereas Unity can also clone assets such as materials.
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			GameObject clone = Engine.Clone(source, position, rotation);
			return original is Component ? clone.GetComponent(original.GetType()) : clone;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			if (obj != null) Engine.pendingDestroys.Add(obj);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool isTemplate;
		public Transform transform;

		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool template)
		{
			this.name = name;
			isTemplate = template;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (!template) Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (!isTemplate && !Engine.building) Engine.Wake(c);
			return c;
		}

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		}
		public T[] GetComponentsInChildren<T>() where T : class
		{
			var found = components.Where(c => !c.destroyed).OfType<T>().ToList();
			foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		public Camera camera { get { return GetComponent<Camera>(); } }

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(o => !o.destroyed && o.tag == tag);
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => !o.destroyed && o.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		Vector3 pos;
		Quaternion rot = Quaternion.identity;
		// Children keep their place relative to the parent: they move and turn with it.
		public Vector3 position
		{
			get { return pos; }
			set { Vector3 move = value - pos; pos = value; foreach (Transform child in children) child.position += move; }
		}
		public Quaternion rotation
		{
			get { return rot; }
			set
			{
				Quaternion turn = value * new Quaternion(-rot.x, -rot.y, -rot.z, rot.w);
				rot = value;
				foreach (Transform child in children) { child.position = pos + turn * (child.position - pos); child.rotation = turn * child.rotation; }
			}
		}
		/// <summary>
		/// This is a plain field in this stub, so changing it neither scales nor moves children,
		/// unlike Unity's localScale, which carries through the hierarchy.
		/// </summary>
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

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
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// Moves along the object's own axes.
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			Quaternion turn = Quaternion.Euler(eulers);
			rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
		}
		public void Rotate(Vector3 axis, float angle) { rotation = rotation * Quaternion.AngleAxis(angle, axis); }
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction != Vector3.zero) rotation = Quaternion.LookRotation(direction);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
}
