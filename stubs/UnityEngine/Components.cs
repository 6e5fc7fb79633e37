// Stand-in for the engine's built-in components and assets: renderers, text, particles, audio,
// animator, camera, and the placeholder assets (sprites, clips, text assets). They keep state only:
// nothing is drawn or played.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { public Sprite() { } public Sprite(string name) { this.name = name; } }
	public class Material : Object { public Vector2 mainTextureOffset; }
	public class GUISkin : Object { }
	public class TextAsset : Object
	{
		public string text = "";
		public TextAsset() { }
		public TextAsset(string text) { this.text = text; }
	}
	public class AudioClip : Object
	{
		public float length = 1;
		public AudioClip() { }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingLayerID;
		public int sortingOrder;
		public Material material;
	}
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class ParticleSystem : Component
	{
		bool playing;
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool loop;
		bool playing;
		float playedAt;
		public bool isPlaying
		{
			get { return playing && clip != null && (loop || Time.time - playedAt < clip.length); }
		}
		public void Play() { playing = true; playedAt = Time.time; }
		public void Stop() { playing = false; }
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		// Set by the host: a state (or trigger) whose clip calls a method through an animation event.
		public Dictionary<string, string> events = new Dictionary<string, string>();
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string n, bool v) { parameters[n] = v; }
		public void SetFloat(string n, float v) { parameters[n] = v; }
		public void SetTrigger(string n) { parameters[n] = true; Enter(n); }
		public void Play(string stateName) { Enter(stateName); }
		void Enter(string n)
		{
			string method;
			if (events.TryGetValue(n, out method)) gameObject.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go != null ? go.GetComponent<Camera>() : null;
			}
		}
		// A screen point is an offset from the camera.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + p.x, c.y + p.y, c.z + p.z);
		}
	}
}
