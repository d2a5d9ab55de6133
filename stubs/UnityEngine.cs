// Stand-in for the Unity engine, which is not rebuilt here: only the members that src/ and the
// example call, so the scripts run from a command. It renders nothing; a scene is the list of live
// objects that Instantiate adds to and Destroy takes from.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>Clones a GameObject with its own copies of its components and child transforms.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = Clone((GameObject)original);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			GameObject.scene.Add(clone);
			return clone;
		}

		static GameObject Clone(GameObject original) {
			GameObject copy = (GameObject)original.MemberwiseClone();
			copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
			foreach (Component c in copy.components) {
				c.gameObject = copy;
			}
			copy.transform.children = new List<Transform>();
			foreach (Transform child in original.transform.children) {
				Clone(child.gameObject).transform.SetParent(copy.transform);
			}
			return copy;
		}

		public static void Destroy(Object obj) {
			GameObject.scene.Remove(obj as GameObject);
		}
	}

	public class GameObject : Object {
		/// <summary>The scene's live objects.</summary>
		public static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public bool activeSelf = true;

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			AddComponent<Renderer>();
			AddComponent<Collider>();
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>Calls the named method, private ones included, on each of the object's MonoBehaviours.</summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) {
				MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null) {
					method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new object[] { value });
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		internal List<Transform> children = new List<Transform>();

		public void SetParent(Transform parent) {
			parent.children.Add(this);
		}

		/// <summary>A child by name, or null.</summary>
		public Transform Find(string name) {
			return children.FirstOrDefault(child => child.gameObject.name == name);
		}
	}

	public class Renderer : Component {
		public Material material;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class Material : Object {
	}

	public class TextAsset : Object {
		public string text;
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString() {
			return FormattableString.Invariant($"({x}, {y}, {z})");
		}
	}

	public struct Quaternion {
		public static Quaternion Euler(float x, float y, float z) {
			return new Quaternion();
		}
	}

	public struct Ray {
	}

	public struct RaycastHit {
	}

	public static class Debug {
		public static void Log(object message) {
			Console.Error.WriteLine(message);
		}
	}

	public static class Resources {
		/// <summary>The text file path + ".txt" under Resources/ beside the program, or null.</summary>
		public static Object Load(string path) {
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset { text = File.ReadAllText(file) } : null;
		}
	}

	/// <summary>Keys and values kept in memory and, by Save, in a plain text file read back at the next run.</summary>
	public static class PlayerPrefs {
		/// <summary>The prefs file, in the folder the program runs from.</summary>
		const string path = "prefs.txt";
		static Dictionary<string, string> prefs = File.Exists(path)
			? File.ReadAllLines(path).Select(line => line.Split('=', 2)).ToDictionary(d => d[0], d => d[1])
			: new Dictionary<string, string>();

		public static int GetInt(string key) {
			string value;
			return prefs.TryGetValue(key, out value) ? int.Parse(value) : 0;
		}

		public static void SetInt(string key, int value) {
			prefs[key] = value.ToString();
		}

		public static string GetString(string key) {
			string value;
			return prefs.TryGetValue(key, out value) ? value : string.Empty;
		}

		public static void SetString(string key, string value) {
			prefs[key] = value;
		}

		public static bool HasKey(string key) {
			return prefs.ContainsKey(key);
		}

		public static void DeleteAll() {
			prefs.Clear();
		}

		public static void Save() {
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}
}
