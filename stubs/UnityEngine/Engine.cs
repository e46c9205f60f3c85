// Stand-in for the Unity engine: the scene and its frame step, time, keys, quitting, the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static List<GameObject> objects = new();
		internal static List<Object> doomed = new();
		static HashSet<MonoBehaviour> started = new();
		static HashSet<(Collider, Collider)> touching = new();

		// A prefab is kept out of the scene.
		public static GameObject Prefab(GameObject obj) {
			objects.Remove(obj);
			return obj;
		}

		public static void Step(float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Send("Start", true);
			Send("FixedUpdate");
			Triggers();
			Send("Update");
			Send("LateUpdate");
			foreach (var o in doomed) {
				o.gone = true;
				if (o is GameObject g && objects.Remove(g)) g.components.ForEach(c => c.gone = true);
			}
			doomed.Clear();
		}

		public static void Reset() {
			objects.Clear();
			started.Clear();
			touching.Clear();
			Input.held.Clear();
			Time.time = 0;
			Application.quitCalled = false;
		}

		static void Send(string message, bool start = false) {
			foreach (var b in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray()) {
				if (!b.enabled || started.Contains(b) == start) continue;
				started.Add(b);
				Call(b, message);
			}
		}

		/// <summary>
		/// Any two colliders trigger each other here, with no Rigidbody needed and no
		/// OnTriggerStay, unlike Unity.
		/// </summary>
		static void Triggers() {
			var colliders = objects.Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToArray();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++) {
					var pair = (colliders[i], colliders[j]);
					if (colliders[i].Touches(colliders[j]) == touching.Contains(pair)) continue;
					bool entering = touching.Add(pair);
					if (!entering) touching.Remove(pair);
					Tell(colliders[i], colliders[j], entering ? "OnTriggerEnter" : "OnTriggerExit");
					Tell(colliders[j], colliders[i], entering ? "OnTriggerEnter" : "OnTriggerExit");
				}
		}

		static void Tell(Collider to, Collider other, string message) {
			foreach (var b in to.gameObject.components.OfType<MonoBehaviour>().ToArray()) Call(b, message, other);
		}

		// A script that throws is logged and the frame goes on.
		static void Call(MonoBehaviour b, string message, params object[] args) {
			try {
				b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
			}
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { Space, UpArrow, DownArrow, LeftArrow, RightArrow }

	public static class Input {
		public static HashSet<KeyCode> held = new();
		public static bool GetKey(KeyCode key) => held.Contains(key);
		/// <summary>
		/// Keys give -1, 0 or 1 at once, like Unity's GetAxisRaw, where Unity's GetAxis eases
		/// toward them; any name but Horizontal reads Up and Down here instead of throwing for an
		/// unknown axis.
		/// </summary>
		public static float GetAxis(string axisName) =>
			axisName == "Horizontal" ? Axis(KeyCode.RightArrow, KeyCode.LeftArrow) : Axis(KeyCode.UpArrow, KeyCode.DownArrow);
		static float Axis(KeyCode plus, KeyCode minus) => (GetKey(plus) ? 1 : 0) - (GetKey(minus) ? 1 : 0);
	}

	public static class Application {
		public static bool quitCalled { get; internal set; }
		public static void Quit() => quitCalled = true;
	}

	public static class Screen {
		public static int width = 800, height = 600;
	}
}
