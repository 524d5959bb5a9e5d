// A plain stand-in for the engine: the object model (objects, components, transforms, messages).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		static bool IsNull(Object obj) => (object)obj == null || obj.destroyed;
		public static implicit operator bool(Object obj) => !IsNull(obj);
		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object obj) => ReferenceEquals(this, obj);
		public override int GetHashCode() => base.GetHashCode();
		internal Object CloneRaw() => (Object)MemberwiseClone();

		public static T Instantiate<T>(T original) where T : Object => Engine.Copy(original);

		public static void DontDestroyOnLoad(Object target)
		{
			((target as GameObject) ?? ((Component)target).gameObject).keep = true;
		}

		/// <summary>Works at once; OnDestroy runs on each MonoBehaviour removed.</summary>
		public static void Destroy(Object obj)
		{
			// Unity defers destruction to the end of the frame; here the object is gone when the
			// call returns.
			if (!obj)
			{
				return;
			}
			if (obj is GameObject gameObject)
			{
				foreach (Transform child in gameObject.transform.children.ToArray())
				{
					Destroy(child.gameObject);
				}
				foreach (Component component in gameObject.components.ToArray())
				{
					Destroy(component);
				}
				gameObject.transform.parent = null;
				gameObject.destroyed = true;
				Engine.scene.Remove(gameObject);
			}
			else if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
				if (component is MonoBehaviour behaviour)
				{
					Engine.Call(behaviour, "OnDestroy");
				}
				component.destroyed = true;
			}
		}
	}

	public class GameObject : Object
	{
		public string tag = "";
		internal bool active = true, keep, prefab;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			// Only the flag changes; Unity would also call OnEnable or OnDisable, which this stub
			// never calls.
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.Added(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		/// <summary>Calls the method on every MonoBehaviour, with the argument when it takes one.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			// options is ignored, so no error comes when nothing answers, unlike Unity with
			// RequireReceiver.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
			{
				Engine.Call(behaviour, methodName, value);
			}
		}

		/// <summary>
		/// A tag that no object carries gives null, even one never defined, where Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(obj => obj.tag == tag && obj.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	/// <summary>One world position each; a parent only groups its children.</summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		/// <summary>
		/// This is the world position, unlike Unity, where localPosition is relative to the parent.
		/// </summary>
		public Vector3 localPosition { get => position; set => position = value; }

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public void Translate(Vector3 translation)
		{
			position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
