// Stand-in for the Unity engine: scene objects and the components that the game's scripts use.
// Nothing is drawn and no sound is output.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = Engine.Copy(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static GameObject Instantiate(GameObject original, Transform parent) {
			GameObject copy = Engine.Copy(original);
			copy.transform.Attach(parent);
			return copy;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(GameObject obj) => Engine.Destroy(obj);

		internal object Clone() => MemberwiseClone();
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool inScene;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Add(this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() {
			foreach(Component c in components) {
				if(c is T t) return t;
			}
			return default;
		}

		public void SetActive(bool value) {
			bool was = activeSelf;
			activeSelf = value;
			if(value && !was) Engine.Enable(this);
		}
	}

	public class Component : Object {
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour { }

	/// <summary>Children follow their parent's position and rotation; there is no scale.</summary>
	public class Transform : Component, IEnumerable {
		public Vector3 localPosition;
		public Quaternion localRotation;
		internal List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : new Quaternion { angle = parent.rotation.angle + localRotation.angle };
			set => localRotation = parent == null ? value : new Quaternion { angle = value.angle - parent.rotation.angle };
		}

		/// <summary>Keeps the world position and rotation.</summary>
		public void SetParent(Transform p) {
			Vector3 pos = position;
			Quaternion rot = rotation;
			Attach(p);
			position = pos;
			rotation = rot;
		}

		internal void Attach(Transform p) {
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}

		public IEnumerator GetEnumerator() => children.GetEnumerator();
	}

	public class SpriteRenderer : Component {
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Light : Component {
		public Color color = new Color(1, 1, 1, 1);
		public float intensity = 1;
	}

	public class AudioSource : Component {
		/// <summary>There is no sound output: the host shows how often each source was played.</summary>
		public int plays;

		public void Play() => plays++;
	}

	public class Camera : Component {
		public float orthographicSize = 5;
		/// <summary>
		/// A fixed 1280 by 720 screen; Unity takes these from the render target, and there they are
		/// read-only.
		/// </summary>
		public int pixelWidth = 1280, pixelHeight = 720;

		/// <summary>
		/// main is the last Camera constructed; Unity gives the first enabled camera tagged
		/// MainCamera.
		/// </summary>
		public Camera() { main = this; }

		public static Camera main { get; private set; }

		/// <summary>Pixels from the bottom left of the screen to world units.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			float h = 2 * orthographicSize, w = h * pixelWidth / pixelHeight;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / pixelWidth - 0.5f) * w, c.y + (p.y / pixelHeight - 0.5f) * h, c.z + p.z);
		}
	}

	public class Collider2D : Component { }

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Image : Component {
		public Color color = new Color(1, 1, 1, 1);
		public float fillAmount = 1;
	}
}
