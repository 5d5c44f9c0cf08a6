// Stand-in for the Unity engine, which cannot run here: only the members that the scripts in src/
// call, plus Engine, through which a host program registers its scenes and runs frames. Each
// visible change is printed as a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Only Escape is defined, unlike Unity's full key list, so "key" commands accept no other
	/// name.
	/// </summary>
	public enum KeyCode { Escape }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	/// <summary>
	/// The host's side: scenes in build order, the objects of the loaded one and the frame loop.
	/// </summary>
	public static class Engine {
		public static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		public static List<GameObject> objects = new List<GameObject>();
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static bool quit;
		internal static List<Timer> timers = new List<Timer>();
		internal static int nextScene = -1;
		static bool building;

		internal class Timer { public MonoBehaviour script; public string method; public float left, every; }

		internal static void Log(string line){
			if (!building)
				Console.WriteLine(line);
		}

		/// <summary>
		/// Makes a pending scene, then runs Awake, Start and Update where due, then the timers.
		/// </summary>
		public static void Frame(float seconds){
			if (nextScene >= 0) {
				objects.Clear();
				timers.Clear();
				Application.loadedLevel = nextScene;
				nextScene = -1;
				building = true;
				scenes[Application.loadedLevel].Value();
				building = false;
				Console.WriteLine("scene " + scenes[Application.loadedLevel].Key);
			}
			Time.deltaTime = seconds * Time.timeScale;
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
				if (script.gameObject.activeSelf && !script.awoken) {
					script.awoken = true;
					script.Call("Awake");
				}
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
				if (script.gameObject.activeSelf && script.enabled && !script.started) {
					script.started = true;
					script.Call("Start");
				}
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
				if (script.gameObject.activeSelf && script.enabled && script.started)
					script.Call("Update");
			foreach (Timer timer in timers.ToArray()) {
				timer.left -= Time.deltaTime;
				if (timer.left > 0.0001f)
					continue;
				if (timer.every > 0)
					timer.left += timer.every;
				else
					timers.Remove(timer);
				timer.script.Call(timer.method);
			}
			keysDown.Clear();
		}
	}

	public class Object {
		public string name;

		/// <summary>
		/// Active objects, or the components of active objects, of type T in the order they were made.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object {
			List<T> found = new List<T>();
			foreach (GameObject item in Engine.objects.Where(o => o.activeSelf).ToArray()) {
				if (item is T) found.Add(item as T);
				found.AddRange(item.components.OfType<T>());
			}
			return found.ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object {
			return FindObjectsOfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public static GameObject Find(string name){
			// Only an exact name matches here. Unity also reads a name containing "/" as a path
			// down the hierarchy, which this stub does not.
			return FindObjectsOfType<GameObject>().FirstOrDefault(o => o.name == name);
		}

		public void SetActive(bool value){
			if (value == active)
				return;
			active = value;
			Engine.Log(name + (value ? " shown" : " hidden"));
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			return component;
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver){
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
				received |= script.Call(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke(string methodName, float time){
			InvokeRepeating(methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate){
			Engine.timers.Add(new Engine.Timer { script = this, method = methodName, left = time, every = repeatRate });
		}

		/// <summary>
		/// Calls the named method, public or not, as Unity does by name; an exception is logged, not thrown.
		/// </summary>
		internal bool Call(string methodName, object value = null){
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			try {
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Console.WriteLine(name + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return true;
		}
	}

	public class Transform : Component {
		public Vector3 position, localEulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public void Rotate(Vector3 eulerAngles){
			// Angles are added one axis at a time modulo 360. Unity composes a rotation in local
			// space, and the two agree only for turns about a single axis.
			localEulerAngles = new Vector3((localEulerAngles.x + eulerAngles.x) % 360, (localEulerAngles.y + eulerAngles.y) % 360, (localEulerAngles.z + eulerAngles.z) % 360);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator *(Vector3 v, float d){
			return new Vector3(v.x * d, v.y * d, v.z * d);
		}
	}

	public class Collider : Component {}

	public class Collision {
		public Collider collider;
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;

		public void Play(){
			isPlaying = true;
			Engine.Log(name + " plays");
		}

		public void Stop(){
			isPlaying = false;
			Engine.Log(name + " stops");
		}
	}

	public class Animator : Behaviour {
		public float speed = 1;
	}

	public class Sprite : Object {}

	public static class Time {
		public static float deltaTime, timeScale = 1;
	}

	public static class Input {
		public static bool GetKeyDown(KeyCode key){
			return Engine.keysDown.Contains(key);
		}
	}

	/// <summary>
	/// Kept across runs in a text file of KEY=VALUE lines: the path in PLAYERPREFS, else playerprefs.txt.
	/// </summary>
	public static class PlayerPrefs {
		static string path;
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values(){
			string file = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
			if (file != path) {
				path = file;
				values = new Dictionary<string, int>();
				if (File.Exists(file))
					foreach (string[] pair in File.ReadAllLines(file).Select(l => l.Split('=')).Where(p => p.Length == 2))
						values[pair[0].Trim()] = int.Parse(pair[1]);
			}
			return values;
		}

		public static int GetInt(string key, int defaultValue = 0){
			int value;
			return Values().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value){
			Values()[key] = value;
			// The whole file is rewritten on every SetInt, whereas Unity writes PlayerPrefs to
			// disk on Save or on quit.
			File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application {
		public static int loadedLevel;

		public static void LoadLevel(string name){
			int index = Engine.scenes.FindIndex(s => s.Key == name);
			// An unknown name, like an out-of-range index below, is ignored silently; Unity logs
			// an error instead.
			if (index >= 0)
				LoadLevel(index);
		}

		public static void LoadLevel(int index){
			if (index >= 0 && index < Engine.scenes.Count)
				Engine.nextScene = index;
		}

		public static void OpenURL(string url){
			Console.WriteLine("open " + url);
		}

		public static void Quit(){
			Engine.quit = true;
			Console.WriteLine("quit");
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		string value = "";
		public string text {
			get { return value; }
			set { this.value = value; Engine.Log(name + ": " + value); }
		}
	}

	public class Image : Behaviour {
		Sprite image;
		public Sprite sprite {
			get { return image; }
			// Setting null throws here, because the log line reads the sprite's name; Unity
			// accepts a null sprite.
			set { image = value; Engine.Log(name + ": " + value.name); }
		}
	}
}
