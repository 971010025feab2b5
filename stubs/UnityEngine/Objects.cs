// Stand-in for the Unity engine (UnityEngine), not the engine itself: game objects, components,
// transforms and the MonoBehaviour lifecycle, doing plainly what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = "";

		public virtual string name { get { return _name; } set { _name = value; } }

		// As in Unity, any two engine objects compare by identity, and a destroyed one equals null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o && this == o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be passed here, and a component throws InvalidCastException.
			// Unity also accepts a component: it clones the component's whole object and returns
			// the matching component of the copy.
			return Host.Clone((GameObject)original, position, rotation);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			// Like Unity, only a root object (with all below it) is kept.
			if (go != null && go.transform.parent == null) go.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, isAsset, kept;
		/// <summary>
		/// Any string is accepted as a tag in this stub. Unity throws when the tag is not defined.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public bool CompareTag(string value) { return tag == value; }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T t) return t;
			return null;
		}

		public Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Host.Add(this, new T());
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			List<GameObject> tree = transform.Tree();
			List<bool> before = tree.ConvertAll(g => g.activeInHierarchy);
			active = value;
			for (int i = 0; i < tree.Count; i++) Host.ActiveChanged(tree[i], before[i]);
		}

		public static GameObject Find(string path)
		{
			string[] parts = path.Split('/');
			foreach (GameObject go in Host.objects.ToArray())
			{
				if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.transform;
				int i = parts.Length - 1;
				while (i > 0 && t.parent != null && t.parent.name == parts[i - 1]) { t = t.parent; i--; }
				if (i == 0 && (parts.Length == 1 || t.parent == null)) return go;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public bool CompareTag(string value) { return gameObject.CompareTag(value); }

		internal virtual Component CloneFor(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				// Only disabling calls anything. Enabling calls no OnEnable in this stub, unlike
				// Unity, which calls OnEnable when a behaviour on an active object becomes
				// enabled.
				if (!value && gameObject.activeInHierarchy) Host.Call(this, "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.StartCoroutine(this, routine);
		}

		internal override Component CloneFor(GameObject owner)
		{
			// A new instance: public fields come from the original, private ones start fresh.
			MonoBehaviour copy = (MonoBehaviour)Activator.CreateInstance(GetType());
			copy.gameObject = owner;
			copy.enabled = enabled;
			foreach (FieldInfo f in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				f.SetValue(copy, f.GetValue(this));
			return copy;
		}
	}

	public class Transform : Component
	{
		// Kept in doubles so that a world position set and read back through parents is the same float.
		double lx, ly, lz, sx = 1, sy = 1, sz = 1;
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// This rotation is a plain field. The world position and scale below ignore every parent's
		/// rotation, unlike Unity, where a parent's rotation turns its children's positions.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		public Vector3 localPosition
		{
			get { return new Vector3((float)lx, (float)ly, (float)lz); }
			set { lx = value.x; ly = value.y; lz = value.z; }
		}

		public Vector3 localScale
		{
			get { return new Vector3((float)sx, (float)sy, (float)sz); }
			set { sx = value.x; sy = value.y; sz = value.z; }
		}

		void World(out double x, out double y, out double z, out double kx, out double ky, out double kz)
		{
			if (_parent == null) { x = lx; y = ly; z = lz; kx = sx; ky = sy; kz = sz; return; }
			_parent.World(out double px, out double py, out double pz, out double pkx, out double pky, out double pkz);
			x = px + pkx * lx; y = py + pky * ly; z = pz + pkz * lz;
			kx = pkx * sx; ky = pky * sy; kz = pkz * sz;
		}

		public Vector3 position
		{
			get { World(out double x, out double y, out double z, out _, out _, out _); return new Vector3((float)x, (float)y, (float)z); }
			set
			{
				if (_parent == null) { localPosition = value; return; }
				_parent.World(out double px, out double py, out double pz, out double kx, out double ky, out double kz);
				lx = (value.x - px) / kx; ly = (value.y - py) / ky; lz = (value.z - pz) / kz;
			}
		}

		public Vector3 lossyScale
		{
			get { World(out _, out _, out _, out double x, out double y, out double z); return new Vector3((float)x, (float)y, (float)z); }
		}

		public Transform parent
		{
			get { return _parent; }
			set
			{
				// The world position and scale stay as they were.
				Vector3 p = position, s = lossyScale;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
				position = p;
				if (value == null) localScale = s;
				else { value.World(out _, out _, out _, out double kx, out double ky, out double kz); sx = s.x / kx; sy = s.y / ky; sz = s.z / kz; }
			}
		}

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		internal List<GameObject> Tree()
		{
			List<GameObject> list = new List<GameObject> { gameObject };
			foreach (Transform c in children) list.AddRange(c.Tree());
			return list;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so AddComponent adds no required component in this stub. Unity adds
		/// the required components along with the new one.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int resumeFrame;
	}
}
