// Stand-in for the Unity engine (UnityEngine), not the engine itself: renderers, materials,
// textures, colliders, cameras and sounds. Nothing is drawn or played; the host lists what would
// be seen and prints what would be heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public bool alphaIsTransparency;

		/// <summary>
		/// Width and height are ignored, and the texture keeps no size.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	public class Sprite : Object { }

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		public static Shader Find(string name)
		{
			// An unknown name gives a new shader, stored so the same name returns the same object.
			// Unity returns null for a shader it cannot find.
			if (!shaders.TryGetValue(name, out Shader s)) shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = new Color(1, 1, 1, 1);
		public int renderQueue = 2000;
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1), mainTextureOffset;

		public Material(Shader shader) { this.shader = shader; }

		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			color = source.color;
			renderQueue = source.renderQueue;
			mainTexture = source.mainTexture;
			mainTextureScale = source.mainTextureScale;
			mainTextureOffset = source.mainTextureOffset;
		}

		public void SetTexture(string propertyName, Texture texture)
		{
			// Only _MainTex is kept and every other property name is dropped, unlike Unity, which
			// stores a texture under any property the shader has.
			if (propertyName == "_MainTex") mainTexture = texture;
		}

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			if (propertyName == "_MainTex") mainTextureOffset = offset;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		bool instanced;
		internal bool wasVisible;

		public Material sharedMaterial { get { return shared; } set { shared = value; instanced = false; } }

		// Unity's instancing: the first read hands this renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				if (!instanced) { shared = shared == null ? new Material(Shader.Find("Diffuse")) : new Material(shared); instanced = true; }
				return shared;
			}
			set { sharedMaterial = value; }
		}

		internal override Component CloneFor(GameObject owner)
		{
			Renderer r = (Renderer)base.CloneFor(owner);
			r.instanced = false;
			r.wasVisible = false;
			return r;
		}
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class Camera : Behaviour
	{
		public float nearClipPlane = 0.3f, farClipPlane = 1000f, orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.objects)
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled && go.activeInHierarchy && go.tag == "MainCamera") return c;
				}
				return null;
			}
		}

		// Orthographic, looking along +z: the ray starts at the world point under the screen point.
		public Ray ScreenPointToRay(Vector3 screen)
		{
			float unit = orthographicSize * 2f / Screen.height;
			Vector3 p = transform.position;
			return new Ray(new Vector3(p.x + (screen.x - Screen.width / 2f) * unit, p.y + (screen.y - Screen.height / 2f) * unit, p.z),
			               new Vector3(0, 0, 1));
		}
	}

	public static class RenderSettings
	{
		public static Color ambientLight = new Color(1, 1, 1, 1);
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake = true;
		float playingUntil = -1f;

		// A source plays for its clip's length, or until stopped when it loops.
		public bool isPlaying
		{
			get { return enabled && gameObject.activeInHierarchy && (loop ? playingUntil >= 0 : Time.realtimeSinceStartup < playingUntil); }
		}

		public void Play()
		{
			if (clip == null) return;
			playingUntil = Time.realtimeSinceStartup + clip.length;
			Host.Heard(clip);
		}

		public void PlayOneShot(AudioClip oneShot) { Host.Heard(oneShot); }
	}
}
