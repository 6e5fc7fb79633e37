using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A singleton that plays sounds through a pool of pooledObject copies parented under it, reached
/// through Instance and kept across scene loads. Awake fills the pool with pooledAmount copies.
/// Each play call takes the first copy whose AudioSource is not playing, sets its position and
/// clip, and plays it. When every copy is busy, it either adds a new copy, if willGrow is set, or
/// drops the sound. Clips come by index into clips or as a direct AudioClip, and nothing plays
/// while GameManager reports audio off.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public GameObject pooledObject;
	/// <summary>
	/// This is the starting pool size. The pool never shrinks; with willGrow set, it grows by one
	/// for each play that finds every source busy.
	/// </summary>
	public int pooledAmount = 5;
	public bool willGrow = true;
	
	// Resources requires this array
	public AudioClip[] clips;
	
	List<GameObject> pooledObjects;
	/// <summary>
	/// Class that hold list of all the clips distributed in program;
	/// </summary>
	public class AudioSX {
		/// <summary>
		/// These are index constants into clips; they are only meaningful when clips is ordered to
		/// match.
		/// </summary>
		public const int Button = 0;
		public const int Jump = 1;
		public const int Throw = 2;
		public const int DirtJump = 3;
		public const int Shield = 4;
	}

	// Singleton pattern
	private static AudioManager _instance = null;
	public static AudioManager Instance
	{
		get { return _instance; }
	}

	GameManager gm;
	
	// Keep AudioManager alive even scene changed
	void Awake()
	{
		// A mechanism for preventing multiple AudioManager objects;
		// If another one is created it will destroy itself immediatelly
		if(_instance != null && _instance != this)
		{
			// If there is an instance already that's not me, destroy me.
			Destroy(this.gameObject);
			// The duplicate returns before building a pool, so only the kept instance owns pooled
			// objects.
			return;
		}
		// Make myself the instance, because I am now the AudioManager,
		// and I want everyone else to know it.
		_instance = this;
		
		pooledObjects = new List<GameObject> ();
		for (int i = 0; i < pooledAmount; i++) {
			GameObject obj = (GameObject)Instantiate (pooledObject);
			obj.transform.parent = transform;
			obj.SetActive (true);
			pooledObjects.Add(obj);
		}
		
		DontDestroyOnLoad(this.gameObject);
		// gm is read once here and reused by every play call.
		gm = GameManager.Instance;
	}
	
	public void PlayClipAtPoint(int index, Vector3 pos) {
		// The index is checked only against the upper bound; with 5 clips, index 5 plays nothing.
		if (index < clips.Length && gm.IsAudioOn()) {
			for (int i = 0; i < pooledObjects.Count; i++) {
				// This is a linear scan in which the first idle source wins, so entries early in
				// the pool are reused most.
				if (!(pooledObjects [i].audio.isPlaying)) {
					pooledObjects [i].transform.position = pos;
					pooledObjects [i].audio.clip = clips [index];
					pooledObjects [i].audio.Play ();
					return;
				}
			}
			
			// When all sources are busy, the pool grows by one and the sound plays on the new
			// copy; without willGrow the sound is dropped.
			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject);
				obj.transform.parent = transform;
				pooledObjects.Add (obj);
				obj.transform.position = pos;
				obj.audio.clip = clips[index];
				obj.audio.Play ();
			}
		}
	}

	/// <summary>
	/// Works like PlayClipAtPoint(int, Vector3), but always at the origin.
	/// </summary>
	public void PlayClip(int index) {
		
		if (index < clips.Length && gm.IsAudioOn()) {
			for (int i = 0; i < pooledObjects.Count; i++) {
				if (!(pooledObjects [i].audio.isPlaying)) {
					pooledObjects [i].transform.position = Vector3.zero;
					pooledObjects [i].audio.clip = clips [index];
					pooledObjects [i].audio.Play ();
					return;
				}
			}
			
			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject);
				obj.transform.parent = transform;
				pooledObjects.Add (obj);
				obj.transform.position = Vector3.zero;
				obj.audio.clip = clips[index];
				obj.audio.Play ();
			}
		}
	}

	/// <summary>
	/// Plays a clip that need not be in clips; a null clip is ignored.
	/// </summary>
	public void PlayClip(AudioClip clip) {
		
		if (clip != null && gm.IsAudioOn()) {
			for (int i = 0; i < pooledObjects.Count; i++) {
				if (!(pooledObjects [i].audio.isPlaying)) {
					pooledObjects [i].transform.position = Vector3.zero;
					pooledObjects [i].audio.clip = clip;
					pooledObjects [i].audio.Play ();
					return;
				}
			}
			
			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject);
				obj.transform.parent = transform;
				pooledObjects.Add (obj);
				obj.transform.position = Vector3.zero;
				obj.audio.clip = clip;
				obj.audio.Play ();
			}
		}
	}

	/// <summary>
	/// The direct-clip version, placed at pos, with the same pool and grow rules.
	/// </summary>
	public void PlayClipAtPoint(AudioClip clip, Vector3 pos) {
		
		if (clip != null && gm.IsAudioOn()) {
			for (int i = 0; i < pooledObjects.Count; i++) {
				if (!(pooledObjects [i].audio.isPlaying)) {
					pooledObjects [i].transform.position = pos;
					pooledObjects [i].audio.clip = clip;
					pooledObjects [i].audio.Play ();
					return;
				}
			}
			
			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject);
				obj.transform.parent = transform;
				pooledObjects.Add (obj);
				obj.transform.position = pos;
				obj.audio.clip = clip;
				obj.audio.Play ();
			}
		}
	}
}
