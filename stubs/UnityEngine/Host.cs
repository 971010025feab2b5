// Stand-in for the Unity engine's player loop, not the engine itself: the small API through which a
// host program registers scenes and prefabs, loads a scene, steps frames, presses and releases the
// mouse at a screen point, and lists what is visible; sounds and log lines are printed to Out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float step = 1f / 60f;
		public static TextWriter Out = Console.Out;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static string pendingLoad;
		static int building, frame;
		static bool pressNext, releaseNext;

		public static void Say(string line) { Out.WriteLine(line); }

		internal static void Heard(AudioClip clip)
		{
			if (clip != null && !AudioListener.pause && AudioListener.volume > 0f) Say("sound: " + clip.name);
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void RegisterPrefab(string path, Func<GameObject> make) { prefabs[path] = make; }

		// Builds an asset: an object kept out of every scene, with no lifecycle, never hit or shown.
		public static GameObject Asset(Func<GameObject> make)
		{
			building++;
			GameObject go = make();
			building--;
			foreach (GameObject g in go.transform.Tree()) { g.isAsset = true; objects.Remove(g); }
			return go;
		}

		internal static Component Add(GameObject go, Component c)
		{
			c.gameObject = go;
			go.components.Add(c);
			if (c is MonoBehaviour mb && building == 0 && !go.isAsset && go.activeInHierarchy) Awake(mb);
			return c;
		}

		static void Awake(MonoBehaviour mb)
		{
			if (mb.awoken) return;
			mb.awoken = true;
			Call(mb, "Awake");
		}

		internal static void Call(MonoBehaviour mb, string name)
		{
			string key = mb.GetType().FullName + "." + name;
			if (!methods.TryGetValue(key, out MethodInfo m))
				methods[key] = m = mb.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m == null) return;
			// Invoke's result is dropped, so a Start or other message written as an IEnumerator
			// does nothing here, whereas Unity runs it as a coroutine.
			try { m.Invoke(mb, null); }
			catch (TargetInvocationException e)
			{
				// As in Unity, a script's exception is logged and the frame goes on.
				Say("error: " + e.InnerException.GetType().Name + " in " + mb.GetType().Name + "." + name + ": " + e.InnerException.Message);
			}
		}

		internal static void Call(Behaviour b, string name)
		{
			if (b is MonoBehaviour mb && mb.awoken) Call(mb, name);
		}

		static List<MonoBehaviour> Behaviours(GameObject go)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (Component c in go.components) if (c is MonoBehaviour mb) list.Add(mb);
			return list;
		}

		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			if (go.isAsset || go.activeInHierarchy == wasActive) return;
			foreach (MonoBehaviour mb in Behaviours(go))
			{
				if (wasActive) { if (mb.enabled) Call(mb, "OnDisable"); }
				else Awake(mb);
			}
		}

		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			building++;
			GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag, active = original.active };
			copy.transform.localScale = original.transform.localScale;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in original.components)
				if (!(c is Transform)) copy.components.Add(c.CloneFor(copy));
			building--;
			if (copy.activeInHierarchy) foreach (MonoBehaviour mb in Behaviours(copy)) Awake(mb);
			return copy;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			if (Advance(co)) coroutines.Add(co);
			return co;
		}

		// Runs to the next yield: null resumes next frame, WaitForSeconds after that much scaled time.
		static bool Advance(Coroutine co)
		{
			if (!co.routine.MoveNext()) return false;
			WaitForSeconds wait = co.routine.Current as WaitForSeconds;
			// Only WaitForSeconds delays. Any other yielded value, a nested coroutine included,
			// resumes on the next frame, whereas Unity waits for a yielded coroutine to finish.
			co.resumeAt = wait == null ? 0f : Time.time + wait.seconds;
			co.resumeFrame = frame + 1;
			return true;
		}

		static bool Alive(GameObject go) { return !go.destroyed && go.activeInHierarchy; }

		public static void Load(string name)
		{
			if (!scenes.TryGetValue(name, out Action build)) { Say("scene missing: " + name); return; }
			foreach (GameObject go in objects.ToArray())
			{
				GameObject root = go;
				while (root.transform.parent != null) root = root.transform.parent.gameObject;
				if (root.kept) continue;
				// Only OnDisable reaches the objects being dropped; Unity also sends them
				// OnDestroy, which never runs here.
				if (go.activeInHierarchy) foreach (MonoBehaviour mb in Behaviours(go)) if (mb.enabled) Call(mb, "OnDisable");
				go.destroyed = true;
			}
			objects.RemoveAll(g => g.destroyed);
			coroutines.RemoveAll(c => c.owner.gameObject.destroyed);
			Application.loadedLevelName = name;
			Say("scene: " + name);
			int first = objects.Count;
			building++;
			build();
			building--;
			List<GameObject> made = objects.GetRange(first, objects.Count - first);
			foreach (GameObject go in made) if (Alive(go)) foreach (MonoBehaviour mb in Behaviours(go)) Awake(mb);
			// Start runs here, before any frame is stepped, whereas Unity calls it just before the
			// script's first Update.
			foreach (GameObject go in made) foreach (MonoBehaviour mb in Behaviours(go)) StartOnce(mb);
		}

		static void StartOnce(MonoBehaviour mb)
		{
			if (mb.started || !mb.awoken || !mb.enabled || !Alive(mb.gameObject)) return;
			mb.started = true;
			Call(mb, "Start");
		}

		public static void Press(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			pressNext = true;
		}

		public static void Release() { releaseNext = true; }

		// One frame: input, Start then Update for every active behaviour, coroutines, visibility,
		// and a scene load asked for during the frame.
		public static void Step()
		{
			frame++;
			Input.down = pressNext && !Input.held;
			Input.up = releaseNext && Input.held && !Input.down;
			if (Input.down) Input.held = true;
			if (Input.up) Input.held = false;
			pressNext = false;
			if (Input.up || !Input.held) releaseNext = false;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += step;
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray()) all.AddRange(Behaviours(go));
			foreach (MonoBehaviour mb in all) StartOnce(mb);
			// Only Start and Update run each frame; FixedUpdate, LateUpdate and OnGUI, which Unity
			// also calls, never run here.
			foreach (MonoBehaviour mb in all)
				if (mb.started && mb.enabled && Alive(mb.gameObject)) Call(mb, "Update");
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!Alive(co.owner.gameObject)) coroutines.Remove(co);
				else if (frame >= co.resumeFrame && Time.time >= co.resumeAt && !Advance(co)) coroutines.Remove(co);
			}
			foreach (GameObject go in objects.ToArray())
			{
				Renderer r = go.renderer;
				if (r == null) continue;
				bool seen = Visible(go);
				if (r.wasVisible && !seen && Alive(go)) foreach (MonoBehaviour mb in Behaviours(go)) Call(mb, "OnBecameInvisible");
				r.wasVisible = seen;
			}
			Input.down = Input.up = false;
			if (pendingLoad != null)
			{
				string name = pendingLoad;
				pendingLoad = null;
				Load(name);
			}
		}

		public static void Wait(float seconds)
		{
			for (float t = 0; t < seconds - step / 2; t += step) Step();
		}

		static void Box(GameObject go, out float x0, out float y0, out float x1, out float y1)
		{
			Vector3 p = go.transform.position, s = go.transform.lossyScale;
			x0 = p.x - Math.Abs(s.x) / 2; x1 = p.x + Math.Abs(s.x) / 2;
			y0 = p.y - Math.Abs(s.y) / 2; y1 = p.y + Math.Abs(s.y) / 2;
		}

		internal static bool Holds(GameObject go, float x, float y)
		{
			Box(go, out float x0, out float y0, out float x1, out float y1);
			return x >= x0 && x <= x1 && y >= y0 && y <= y1;
		}

		// Screen pixels from the bottom left for a world point, through the main camera.
		public static Vector2 ToScreen(Vector3 world)
		{
			Camera cam = Camera.main;
			float unit = cam.orthographicSize * 2f / Screen.height;
			Vector3 c = cam.transform.position;
			return new Vector2((world.x - c.x) / unit + Screen.width / 2f, (world.y - c.y) / unit + Screen.height / 2f);
		}

		static bool Visible(GameObject go)
		{
			Renderer r = go.renderer;
			Camera cam = Camera.main;
			if (r == null || !r.enabled || !Alive(go) || cam == null || go.transform.position.z < cam.transform.position.z) return false;
			Box(go, out float x0, out float y0, out float x1, out float y1);
			Vector2 a = ToScreen(new Vector3(x0, y0, 0)), b = ToScreen(new Vector3(x1, y1, 0));
			return b.x > 0 && a.x < Screen.width && b.y > 0 && a.y < Screen.height;
		}

		// Every visible renderer, farthest first, but for those that a nearer opaque one covers.
		public static List<GameObject> Visible()
		{
			List<GameObject> seen = objects.FindAll(Visible).OrderByDescending(g => g.transform.position.z).ToList();
			return seen.FindAll(g => !seen.Any(o => o.transform.position.z < g.transform.position.z && Covers(o, g)));
		}

		static bool Covers(GameObject front, GameObject back)
		{
			Material m = front.renderer.sharedMaterial;
			if (m != null && (m.color.a < 1f || m.mainTexture is Texture2D t && t.alphaIsTransparency)) return false;
			Box(front, out float fx0, out float fy0, out float fx1, out float fy1);
			Box(back, out float bx0, out float by0, out float bx1, out float by1);
			Vector2 f0 = ToScreen(new Vector3(fx0, fy0, 0)), f1 = ToScreen(new Vector3(fx1, fy1, 0));
			Vector2 b0 = ToScreen(new Vector3(bx0, by0, 0)), b1 = ToScreen(new Vector3(bx1, by1, 0));
			return Math.Max(f0.x, 0) <= Math.Max(b0.x, 0) && Math.Max(f0.y, 0) <= Math.Max(b0.y, 0)
			       && Math.Min(f1.x, Screen.width) >= Math.Min(b1.x, Screen.width) && Math.Min(f1.y, Screen.height) >= Math.Min(b1.y, Screen.height);
		}
	}
}
