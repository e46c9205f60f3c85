// Stand-in for the Unity engine: built-in components. Nothing is drawn; no physics: a collider is an axis-aligned
// box for triggers.
using System;
using System.Linq;

namespace UnityEngine {
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
			position += relativeTo == Space.Self ? rotation.Apply(translation) : translation;
		public void Translate(float x, float y, float z, Space relativeTo = Space.Self) => Translate(new Vector3(x, y, z), relativeTo);
		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self) {
			var turn = Quaternion.Euler(xAngle, yAngle, zAngle).q;
			rotation = new(relativeTo == Space.Self ? rotation.q * turn : turn * rotation.q);
		}
	}

	public class Collider : Component {
		public Vector3 size = new(1, 1, 1);

		internal bool Touches(Collider other) {
			Vector3 d = transform.position - other.transform.position, reach = (size + other.size) * 0.5f;
			return MathF.Abs(d.x) < reach.x && MathF.Abs(d.y) < reach.y && MathF.Abs(d.z) < reach.z;
		}
	}

	public class Rigidbody : Component {
		public void MoveRotation(Quaternion rot) => transform.rotation = rot;
	}

	public class Texture : Object {
		public Texture(string name) { this.name = name; }
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Renderer : Component {
		public Material sharedMaterial = new();
		Material own;
		public Material material => own ??= new Material { name = sharedMaterial.name, mainTexture = sharedMaterial.mainTexture };
	}

	public class Camera : Behaviour {
		public Rect rect = new(0, 0, 1, 1);
		public float orthographicSize = 5;

		/// <summary>
		/// Takes the first MainCamera-tagged object that has a Camera, enabled or not, where Unity
		/// returns the first enabled one.
		/// </summary>
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		// Orthographic: orthographicSize is half the screen's height.
		public Vector3 WorldToScreenPoint(Vector3 position) {
			// rect is ignored here and the point maps onto the whole screen, where Unity maps it
			// into the camera's rect.
			Vector3 v = transform.rotation.Undo(position - transform.position);
			float pixels = Screen.height / (2 * orthographicSize);
			return new Vector3(Screen.width / 2f + v.x * pixels, Screen.height / 2f + v.y * pixels, v.z);
		}
	}

	public class ExecuteInEditMode : Attribute { }

	public class RequireComponent : Attribute {
		public RequireComponent(Type requiredComponent) { }
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}
}
