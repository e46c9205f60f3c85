// Stand-in for the Unity engine: scene objects and components.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool gone;

		// A destroyed object == null.
		static bool Dead(Object o) => (object)o == null || o.gone;
		public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>
		/// A destroyed component here is only marked gone and stays in its object's list, where
		/// Unity removes it.
		/// </summary>
		public static void Destroy(Object obj) => Engine.doomed.Add(obj);

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			var map = new Dictionary<Object, Object> { [original] = copy, [original.transform] = copy.transform };
			foreach (var c in original.components.Skip(1)) map[c] = copy.Add((Component)Activator.CreateInstance(c.GetType()));
			// Only public fields are copied, where Unity also copies fields marked SerializeField.
			foreach (var c in original.components.Skip(1))
				foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					if (f.DeclaringType.IsSubclassOf(typeof(Component))) {
						var value = f.GetValue(c);
						f.SetValue(map[c], value is Object o && map.TryGetValue(o, out var own) ? own : value);
					}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform { get; }
		internal List<Component> components = new();

		public GameObject(string name, params Component[] components) {
			this.name = name;
			transform = (Transform)Add(new Transform());
			foreach (var c in components) Add(c);
			Engine.objects.Add(this);
		}

		internal Component Add(Component c) {
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.FindAll(o => o.tag == tag).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour { }
}
