// A plain stand-in for the engine: the scenes and the frame loop, and the calls the host program makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject>();
		static List<(string name, Action build)> scenes = new List<(string, Action)>();
		static List<(string target, string method, object value)> posted = new List<(string, string, object)>();
		static List<MonoBehaviour> building;
		internal static int pendingLevel = -1;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Live objects of the scene, not prefabs.</summary>
		public static IEnumerable<T> Live<T>() where T : Component => scene.ToArray().Where(obj => obj.activeInHierarchy).SelectMany(obj => obj.components.OfType<T>());

		public static void AddScene(string name, Action build)
		{
			scenes.Add((name, build));
		}

		internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

		/// <summary>Keeps an object and its children out of the scene until Instantiate copies it in.</summary>
		public static void Prefab(GameObject obj)
		{
			obj.prefab = true;
			scene.Remove(obj);
			foreach (Transform child in obj.transform.children)
			{
				Prefab(child.gameObject);
			}
		}

		/// <summary>A message for the object of that name, delivered at the start of the next frame.</summary>
		internal static void Post(string target, string method, object value = null)
		{
			posted.Add((target, method, value));
		}

		/// <summary>Drops every object, scene and message, for a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject obj in scene.ToArray())
			{
				Object.Destroy(obj);
			}
			scenes.Clear();
			posted.Clear();
			pendingLevel = -1;
			Physics2D.touching.Clear();
			Input.touches = new Touch[0];
			Input.key = KeyCode.None;
			Time.timeScale = 1;
			Application.quit = false;
		}

		public static void Frame()
		{
			// deltaTime is a fixed share of the scaled second, timeScale over targetFrameRate
			// (1/60 at the fallback), unlike Unity, which measures the real frame time.
			Time.deltaTime = Time.timeScale / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
			var messages = posted.ToArray();
			posted.Clear();
			foreach (var message in messages)
			{
				scene.FirstOrDefault(obj => obj.name == message.target)?.SendMessage(message.method, message.value);
			}
			foreach (MonoBehaviour behaviour in Live<MonoBehaviour>().ToArray())
			{
				if (!behaviour.started && Running(behaviour))
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			// Physics steps once per frame here, between Start and Update, where Unity runs it on
			// its own fixed timestep.
			Physics2D.Step();
			foreach (MonoBehaviour behaviour in Live<MonoBehaviour>().ToArray())
			{
				if (behaviour.started && Running(behaviour))
				{
					Call(behaviour, "Update");
				}
			}
			if (pendingLevel >= 0)
			{
				Load();
			}
		}

		static bool Running(MonoBehaviour behaviour) => behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;

		static void Load()
		{
			int level = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject obj in scene.ToArray())
			{
				if (!obj.keep && obj.transform.parent == null)
				{
					Object.Destroy(obj);
				}
			}
			Application.loadedLevel = level;
			Application.loadedLevelName = scenes[level].name;
			building = new List<MonoBehaviour>();
			scenes[level].build();
			var fresh = building;
			building = null;
			Awake(fresh);
		}

		static void Awake(IEnumerable<MonoBehaviour> behaviours)
		{
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (behaviour && !behaviour.gameObject.prefab)
				{
					Call(behaviour, "Awake");
				}
			}
		}

		internal static void Added(Component component)
		{
			if (component is MonoBehaviour behaviour)
			{
				if (building != null)
				{
					building.Add(behaviour);
				}
				else if (!component.gameObject.prefab)
				{
					Call(behaviour, "Awake");
				}
			}
		}

		internal static void Call(MonoBehaviour behaviour, string name, object value = null)
		{
			Type type = behaviour.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
				}
				methods[(type, name)] = method;
			}
			method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}

		/// <summary>Copies an object with its children and components; references into the copied hierarchy lead to the copies.</summary>
		internal static T Copy<T>(T original) where T : Object
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			Clone((original as GameObject) ?? ((Component)(Object)original).gameObject, map);
			foreach (object copy in map.Values)
			{
				for (Type t = copy.GetType(); t != null; t = t.BaseType)
				{
					foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						field.SetValue(copy, Relink(field.GetValue(copy), map));
					}
				}
			}
			var objects = map.Values.OfType<GameObject>().ToList();
			foreach (GameObject obj in objects)
			{
				obj.prefab = obj.keep = false;
				scene.Add(obj);
			}
			Awake(objects.SelectMany(obj => obj.components.OfType<MonoBehaviour>()));
			return (T)map[original];
		}

		static void Clone(GameObject obj, Dictionary<object, object> map)
		{
			map[obj] = obj.CloneRaw();
			foreach (Component component in obj.components)
			{
				map[component] = component.CloneRaw();
			}
			foreach (Transform child in obj.transform.children)
			{
				Clone(child.gameObject, map);
			}
		}

		static object Relink(object value, Dictionary<object, object> map)
		{
			if (value is Object && map.TryGetValue(value, out object copy))
			{
				return copy;
			}
			if (value is Array array)
			{
				array = (Array)array.Clone();
				for (int i = 0; i < array.Length; i++)
				{
					array.SetValue(Relink(array.GetValue(i), map), i);
				}
				return array;
			}
			if (value is IList list)
			{
				IList copied = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
				{
					copied.Add(Relink(item, map));
				}
				return copied;
			}
			return value;
		}
	}
}
