using UnityEngine;

/// <summary>
/// The background music player on the object named GameMusic, kept across scene loads like
/// AudioManager. ChangeAudioTrack sets the scene's track and plays it while music is on;
/// GameManager.ToggleMusic stops and starts the same AudioSource.
/// </summary>
public class GameMusicScript : MonoBehaviour
{
	// Singleton pattern
	private static GameMusicScript _instance = null;
	public static GameMusicScript Instance
	{
		get { return _instance; }
	}

	// Keep GameMusic alive even scene changed
	void Awake()
	{
		// A duplicate from a newly loaded scene destroys itself, so the kept music plays on.
		if(_instance != null && _instance != this)
		{
			Destroy(this.gameObject);
			return;
		}
		_instance = this;
		DontDestroyOnLoad(this.gameObject);
	}

	void Start()
	{
		if(GameManager.Instance.gamePrefs.Settings.MusicOn && audio.clip != null && !audio.isPlaying) {
			audio.Play();
		}
	}

	public void ChangeAudioTrack(AudioClip clip)
	{
		audio.clip = clip;
		if(GameManager.Instance.gamePrefs.Settings.MusicOn) {
			audio.Play();
		} else {
			audio.Stop();
		}
	}
}
