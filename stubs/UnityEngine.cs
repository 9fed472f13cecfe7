// Stand-in for the Unity engine (namespace UnityEngine), which can't run here: only the members that
// the game's scripts call, plus Engine, the host's side, which builds scenes and steps frames in place
// of the Unity player. Nothing is drawn, there is no physics and no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString(){ return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform : Component {
		public Vector3 position;

		/// <summary>Turns the position by angle degrees about the unit axis through point (Rodrigues' formula).</summary>
		public void RotateAround(Vector3 point, Vector3 axis, float angle){
			Vector3 v = position - point;
			float c = (float)Math.Cos(angle * Math.PI / 180), s = (float)Math.Sin(angle * Math.PI / 180);
			Vector3 cross = new Vector3(axis.y * v.z - axis.z * v.y, axis.z * v.x - axis.x * v.z, axis.x * v.y - axis.y * v.x);
			float dot = axis.x * v.x + axis.y * v.y + axis.z * v.z;
			position = point + v * c + cross * s + axis * (dot * (1 - c));
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(IEnumerator routine){
			Engine.StartCoroutine(routine);
		}

		/// <summary>Calls the script's method of that name, public or not, if it has one, as the engine's messages do.</summary>
		internal void Call(string methodName, object value){
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null){
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
			}
		}
	}

	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		internal readonly List<Component> components = new List<Component>();

		/// <summary>A new object is active and belongs to the loaded scene.</summary>
		public GameObject(string name){
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		/// <summary>The first active object of the scene with that name, or null.</summary>
		public static GameObject Find(string name){
			return Engine.objects.Find(o => o.activeSelf && o.name == name);
		}

		public T AddComponent<T>() where T : Component, new(){
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value){
			activeSelf = value;
		}

		/// <summary>Calls the method of that name on every script of this object, with value if it takes one.</summary>
		public void SendMessage(string methodName, object value = null){
			foreach(MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()){
				script.Call(methodName, value);
			}
		}
	}

	public class AnimationClip {
		public string name;
	}

	public class Animation : Behaviour {
		/// <summary>The name of the clip last played (not Unity's: there is no animation here).</summary>
		public string playing { get; private set; }

		public void Play(string animation){
			playing = animation;
		}
	}

	public class AudioSource : Behaviour {
		public bool mute;
	}

	public class Collider : Component {
	}

	public static class Time {
		public static float timeScale = 1f;
		/// <summary>The frame's time times timeScale.</summary>
		public static float deltaTime { get; internal set; }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		/// <summary>The address OpenURL was last given (not Unity's: there is no store here).</summary>
		public static string openedURL { get; private set; }

		public static void LoadLevel(int index){
			Engine.Load(index);
		}

		public static void OpenURL(string url){
			openedURL = url;
		}
	}

	/// <summary>Keeps its values in memory for the run; a key never set reads 0.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key){
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value){
			ints[key] = value;
		}
	}

	/// <summary>Waits this many scaled seconds, so it stands still while Time.timeScale is 0.</summary>
	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Not Unity's: the host's side of this stand-in. It holds the loaded scene's objects and
	/// coroutines, has the host build a scene when one loads, and steps frames as the player does.
	/// </summary>
	public static class Engine {
		/// <summary>The scenes in the build are 0 to sceneCount - 1.</summary>
		public static int sceneCount;
		/// <summary>Set by the host: makes the objects of the scene with that index.</summary>
		public static Action<int> buildScene;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static double time;

		class Coroutine {
			public IEnumerator body;
			public double resumeAt;
		}

		/// <summary>Replaces the scene's objects and coroutines with the new scene's; Time.timeScale is kept.</summary>
		internal static void Load(int index){
			if(index < 0 || index >= sceneCount){
				Console.WriteLine("Scene " + index + " is not in the build: the scene stays as it is.");
				return;
			}
			objects.Clear();
			coroutines.Clear();
			Application.loadedLevel = index;
			buildScene(index);
		}

		/// <summary>
		/// One frame of that many real seconds: Start on scripts that have not started, then Update
		/// and LateUpdate, each on enabled scripts of active objects, then the coroutines that are due.
		/// </summary>
		public static void Step(float seconds){
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			foreach(MonoBehaviour script in Running()){
				if(!script.started){
					script.started = true;
					script.Call("Start", null);
				}
			}
			foreach(MonoBehaviour script in Running()){
				script.Call("Update", null);
			}
			foreach(MonoBehaviour script in Running()){
				script.Call("LateUpdate", null);
			}
			foreach(Coroutine routine in coroutines.ToList()){
				if(routine.resumeAt <= time && !Advance(routine)){
					coroutines.Remove(routine);
				}
			}
		}

		static List<MonoBehaviour> Running(){
			return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();
		}

		/// <summary>Runs the coroutine at once up to its first yield.</summary>
		internal static void StartCoroutine(IEnumerator body){
			Coroutine routine = new Coroutine { body = body };
			if(Advance(routine)){
				coroutines.Add(routine);
			}
		}

		static bool Advance(Coroutine routine){
			if(!routine.body.MoveNext()){
				return false;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = time + (wait != null ? wait.seconds : 0);
			return true;
		}
	}
}
