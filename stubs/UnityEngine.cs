// A plain stand-in for the Unity engine, which can't run here: only the members the game's
// scripts call, and what the example (the engine's part) needs to run them and show what they
// did. No physics, rendering or local space.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine {
	public class Component {
		internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		// Runs the named coroutine through to its end, waiting out each WaitForSeconds.
		public void StartCoroutine(string methodName) {
			// Runs the whole coroutine at once and blocks the caller through each wait. Unity
			// instead returns at the first yield and resumes the coroutine over later frames.
			var routine = (IEnumerator)GetType().GetMethod(methodName, Any).Invoke(this, null);
			while (routine.MoveNext())
				if (routine.Current is WaitForSeconds wait) Thread.Sleep((int)(wait.seconds * 1000));
		}
	}

	public class GameObject {
		public string name, tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public GameObject gameObject => this;
		/// <summary>
		/// Only sets the flag: children stay active and scripts still get messages. In Unity,
		/// switching an object off also deactivates its children and stops its scripts' updates.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
		public T GetComponentInParent<T>() where T : Component => GetComponent<T>() ?? transform.parent?.gameObject.GetComponentInParent<T>();

		// Calls the message method, private ones too, on each enabled behaviour of this object.
		public void SendMessage(string methodName, object value = null) {
			foreach (var component in components) {
				var method = component.GetType().GetMethod(methodName, Component.Any);
				if (method != null && component is Behaviour behaviour && behaviour.enabled)
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
		public Transform parent;
		List<Transform> children = new List<Transform>();

		public Vector3 forward => rotation * new Vector3(0, 0, 1);
		public void SetParent(Transform newParent) {
			parent?.children.Remove(this);
			parent = newParent;
			newParent.children.Add(this);
		}
		public Transform GetChild(int index) => children[index];
		public Transform FindChild(string name) => children.Find(c => c.gameObject.name == name);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
			Vector3 u = new Vector3(q.x, q.y, q.z), t = Cross(u, v) * 2;
			return v + t * q.w + Cross(u, t);
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public void AddForce(Vector3 force) => velocity = velocity + force * Time.fixedDeltaTime;
	}

	public class Collider : Component { }

	public class AudioClip { }

	public class AudioSource : Behaviour {
		public List<AudioClip> played = new List<AudioClip>();
		public void PlayOneShot(AudioClip clip) => played.Add(clip);
	}

	public class Camera : Behaviour {
		/// <summary>
		/// A field set by hand. Unity's Camera.main is a read-only property that finds the enabled
		/// camera tagged MainCamera.
		/// </summary>
		public static Camera main;
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Application {
		public static bool quitCalled;
		/// <summary>
		/// Only records the call, unlike Unity, which closes the player.
		/// </summary>
		public static void Quit() => quitCalled = true;
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public static class Time {
		public static float timeScale = 1, fixedDeltaTime = 0.02f;
	}

	public static class Input {
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static string loadedScene;
		public static void LoadScene(string sceneName) => loadedScene = sceneName;
	}
}
