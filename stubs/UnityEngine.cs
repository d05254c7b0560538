// Plain stand-in for the Unity engine, the host: only what the project and its example call.
// It renders nothing; the scene is the list of live objects.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Advertisements { }

namespace UnityEngine {
	public class Object {
		internal static readonly List<GameObject> scene = new List<GameObject>();
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			if(original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			return new GameObject(original.name + "(Clone)");
		}

		public static void Destroy(Object obj){
			scene.Remove(obj as GameObject);
		}

		// The live, active objects of the scene.
		public static T[] FindObjectsOfType<T>() where T : Object {
			return scene.Where(o => o.activeSelf).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object {
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool live){
			this.name = name;
			if(live) scene.Add(this);
		}

		public void SetActive(bool value){
			activeSelf = value;
		}
	}

	public class MonoBehaviour : Object {
		// Calls the method of that name, private ones too, as the host calls Start and Update.
		public void SendMessage(string methodName){
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
		}
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation;
	}

	public struct Vector3 { }

	public struct Quaternion { }

	public record struct Color(float r, float g, float b) {
		public static Color green => new Color(0f, 1f, 0f);
		public static Color red => new Color(1f, 0f, 0f);
	}

	public class HideInInspector : Attribute { }

	public static class Resources {
		internal static readonly string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		// An asset, not in the scene: the file of that name under Resources, whatever its extension.
		public static Object Load(string path){
			string dir = Path.Combine(folder, Path.GetDirectoryName(path));
			string file = Path.GetFileName(path);
			if(!Directory.Exists(dir) || !Directory.EnumerateFiles(dir, file + ".*").Any()) return null;
			return new GameObject(file, false);
		}
	}

	// Saved as key=value lines in PlayerPrefs.txt in the working directory, so progress lasts between runs.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, int> Read(){
			if(!File.Exists(file)) return new Dictionary<string, int>();
			return File.ReadLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		}

		public static int GetInt(string key){
			return Read().GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value){
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}
}
