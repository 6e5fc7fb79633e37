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
		public string sortingLayerName = "Default";
		public Material material;
		public Material sharedMaterial;
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
	}
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
	public class MeshRenderer : Renderer { }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public float characterSize = 1;
		public int fontSize;
		public TextAnchor anchor;
	}

	public class ParticleSystem : Component
	{
		bool playing;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void Clear() { }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool loop;
		public bool playOnAwake;
		public float volume = 1;
		public float pitch = 1;
		bool playing;
		float playedAt;
		public bool isPlaying
		{
			get { return playing && clip != null && (loop || Time.time - playedAt < clip.length); }
		}
		public void Play() { playing = true; playedAt = Time.time; }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
		public void PlayOneShot(AudioClip c) { }
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		// Set by the host: a state (or trigger) whose clip calls a method through an animation event.
		public Dictionary<string, string> events = new Dictionary<string, string>();
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		string state = "";
		public string currentState { get { return state; } }
		public void SetBool(string n, bool v) { parameters[n] = v; }
		public bool GetBool(string n) { object v; return parameters.TryGetValue(n, out v) && (bool)v; }
		public void SetFloat(string n, float v) { parameters[n] = v; }
		public float GetFloat(string n) { object v; return parameters.TryGetValue(n, out v) ? (float)v : 0; }
		public void SetInteger(string n, int v) { parameters[n] = v; }
		public void SetTrigger(string n) { parameters[n] = true; Enter(n); }
		public void ResetTrigger(string n) { parameters.Remove(n); }
		public void Play(string stateName) { state = stateName; Enter(stateName); }
		void Enter(string n)
		{
			string method;
			if (events.TryGetValue(n, out method)) gameObject.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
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
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(p.x - c.x, p.y - c.y, p.z - c.z);
		}
	}
}
