// Plain stand-in for the Unity engine (UnityEngine), written for this project: only the members that
// the game's scripts, iTween and the ads stand-in call; the host side that example/ drives is Player.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		internal bool dying;

		public static bool operator ==(Object a, Object b)
		{
			bool none_a = (object)a == null || a.destroyed;
			bool none_b = (object)b == null || b.destroyed;
			if (none_a || none_b)
				return none_a == none_b;
			return (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		public override bool Equals(object o)
		{
			return (object)this == o;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Only a GameObject is cloned here, and any other Object is passed on as null, unlike
		/// Unity, which can clone any Object.
		/// </summary>
		static public T Instantiate<T>(T original) where T : Object
		{
			return Player.Clone(original as GameObject) as T;
		}

		static public void Destroy(Object o)
		{
			o.dying = true;
			Player.dying.Add(o);
		}

		internal Object Copy()
		{
			return (Object)MemberwiseClone();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>
		/// StartCoroutine returns nothing in this stub, unlike Unity, which returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Player.Run(this, routine);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			Player.scene.Add(this);
		}

		public bool active
		{
			get { return activeInHierarchy; }
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public void SendMessage(string methodName)
		{
			Player.Send(this, methodName, null);
		}

		/// <summary>
		/// The name is compared whole, so a path with slashes finds nothing here, unlike Unity,
		/// which also searches by hierarchy path.
		/// </summary>
		static public GameObject Find(string name)
		{
			foreach (GameObject g in Player.scene)
				if (g.name == name && g.activeInHierarchy)
					return g;
			return null;
		}

		static public GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject g in Player.scene)
				if (g.tag == tag && g.activeInHierarchy)
					return g;
			return null;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform parent_transform;

		public Transform parent
		{
			get { return parent_transform; }
			set
			{
				if (parent_transform != null)
					parent_transform.children.Remove(this);
				parent_transform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public void LookAt(Transform target)
		{
			rotation = Quaternion.LookRotation(target.position - position);
		}
	}
}
