// Stand-in for the Unity engine, not Unity: only what the scripts in src/ call, plus the frame
// loop (Engine) that a host drives. Written from those scripts' calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		// A new object at that position with a new component of the original's type.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component {
			GameObject go = new GameObject(original.gameObject.name);
			go.transform.position = position;
			go.transform.rotation = rotation;
			return (T)go.AddComponent(original.GetType());
		}

		// Gone at the end of the frame t simulated seconds from now.
		public static void Destroy(GameObject obj, float t = 0f){
			Engine.destroys.Add((obj, Engine.time + t));
		}

		public static T[] FindObjectsOfType<T>(){
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object {
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		// Joins the loaded scene.
		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name){
			return Engine.objects.Find(g => g.name == name && g.activeInHierarchy);
		}

		public void SetActive(bool value){ active = value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal Component AddComponent(Type type){
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>(){ return components.OfType<T>().FirstOrDefault(); }

		// Calls the method on each script of this object that declares it.
		public void SendMessage(string method, object arg = null){
			foreach(MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()){ b.Send(method, arg); }
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>(){ return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
	}

	public class MonoBehaviour : Component {
		internal bool awoken;

		public void Invoke(string method, float time){ InvokeRepeating(method, time, 0f); }

		// rate 0 calls it once.
		public void InvokeRepeating(string method, float time, float repeatRate){
			Engine.invokes.Add((this, method, Engine.time + time, repeatRate));
		}

		internal void Send(string method, object arg = null){
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[]{ arg });
		}
	}

	// The frame loop: one Step is one frame of deltaTime simulated seconds.
	public static class Engine {
		public const float deltaTime = 0.02f;
		static int frame;
		public static double time { get { return frame * (double)deltaTime; } }
		const double late = 1e-4;		// float delays such as 2.4f land on their frame

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(MonoBehaviour script, string method, double due, float rate)> invokes = new List<(MonoBehaviour, string, double, float)>();
		internal static List<(GameObject obj, double at)> destroys = new List<(GameObject, double)>();
		internal static string next;	// scene that LoadLevel asked for
		static HashSet<(CharacterController, BoxCollider)> touching = new HashSet<(CharacterController, BoxCollider)>();

		// Drops every object of the loaded scene, with their invokes, and builds the named one.
		public static void Load(string name){
			objects.Clear();
			invokes.Clear();
			destroys.Clear();
			touching.Clear();
			next = null;
			Application.loadedLevel = Application.IndexOf(name);
			Application.scenes[Application.loadedLevel].build();
		}

		public static void Run(float seconds){
			for(int i = (int)Math.Round(seconds / deltaTime); i > 0; i--){ Step(); }
		}

		public static void Step(){
			MonoBehaviour[] fresh = Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.awoken).ToArray();
			foreach(MonoBehaviour b in fresh){ b.awoken = true; b.Send("Awake"); }
			foreach(MonoBehaviour b in fresh){ b.Send("Start"); }

			foreach(var c in invokes.Where(c => c.due <= time + late).ToArray()){
				invokes.Remove(c);
				if(c.rate > 0){ invokes.Add((c.script, c.method, c.due + c.rate, c.rate)); }
				c.script.Send(c.method);
			}

			foreach(MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()){
				if(b.awoken && b.gameObject.activeInHierarchy){ b.Send("Update"); }
			}

			// Every BoxCollider stands for a trigger centred on its transform; the controller for a
			// circle of its radius on flat ground.
			var now = new HashSet<(CharacterController, BoxCollider)>();
			BoxCollider[] boxes = Object.FindObjectsOfType<BoxCollider>();
			foreach(CharacterController car in Object.FindObjectsOfType<CharacterController>()){
				foreach(BoxCollider box in boxes){
					Vector3 a = car.transform.position, b = box.transform.position;
					if(Math.Abs(a.x - b.x) <= box.size.x / 2 + car.radius && Math.Abs(a.z - b.z) <= box.size.z / 2 + car.radius){ now.Add((car, box)); }
				}
			}
			foreach(var (car, box) in now.Except(touching).ToArray()){ box.gameObject.SendMessage("OnTriggerEnter", car); }
			touching = now;

			foreach(var d in destroys.Where(d => d.at <= time + late).ToArray()){
				destroys.Remove(d);
				objects.Remove(d.obj);
				invokes.RemoveAll(c => c.script.gameObject == d.obj);
			}
			Input.down.Clear();
			frame++;
			if(next != null){ Load(next); }
		}
	}

	public static class Application {
		// The build settings: index 0 is the main menu.
		public static (string name, Action build)[] scenes;
		public static int loadedLevel;
		public static bool hasQuit;		// for the host to read

		public static void LoadLevel(string name){
			if(IndexOf(name) < 0){ Debug.Log("No scene named " + name); }
			else{ Engine.next = name; }
		}

		public static void Quit(){ hasQuit = true; }

		internal static int IndexOf(string name){ return Array.FindIndex(scenes, s => s.name == name); }
	}

	public static class Input {
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 acceleration;
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static float GetAxis(string axisName){ return axes.GetValueOrDefault(axisName); }
		public static bool GetKeyDown(KeyCode key){ return down.Contains(key); }

		// The host presses a key for the next frame.
		public static void Press(KeyCode key){ down.Add(key); }
	}

	public enum KeyCode { Escape }

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		static Dictionary<string, string> strings = new Dictionary<string, string>();

		public static int GetInt(string key, int defaultValue){ return ints.GetValueOrDefault(key, defaultValue); }
		public static void SetInt(string key, int value){ ints[key] = value; }
		public static string GetString(string key, string defaultValue){ return strings.GetValueOrDefault(key, defaultValue); }
		public static void SetString(string key, string value){ strings[key] = value; }
		public static void DeleteAll(){ ints.Clear(); strings.Clear(); }
	}

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0f, 0f, 0f);
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion {}

	public static class Mathf {
		public static float Abs(float f){ return Math.Abs(f); }
	}

	public static class Debug {
		public static void Log(object message){ Console.WriteLine("log: " + message); }
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public class Collider : Component {}

	public class BoxCollider : Collider {
		public Vector3 size;
	}

	public class CharacterController : Collider {
		public float radius = 0.5f;

		// speed in units per second on flat ground; y is ignored.
		public void SimpleMove(Vector3 speed){
			Vector3 p = transform.position;
			transform.position = new Vector3(p.x + speed.x * Engine.deltaTime, p.y, p.z + speed.z * Engine.deltaTime);
		}
	}

	public class ParticleSystem : Component {}

	public class Sprite : Object {}

	public class Animator : Component {
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value){ bools[name] = value; }
		public bool GetBool(string name){ return bools.GetValueOrDefault(name); }
	}
}
