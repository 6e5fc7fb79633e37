/*
 * When the scene wakes, finds the object named GameMusic and asks its GameMusicScript to switch to
 * NewMusic. The switch is skipped when the current clip already has the same name, so that track
 * keeps playing.
 */
using UnityEngine;

public class GameMusicManagerScript : MonoBehaviour {
	
	public AudioClip NewMusic;
	
	void Awake () {
		GameObject goGameMusic = GameObject.Find("GameMusic");
		if (goGameMusic != null) {
			if (goGameMusic.audio.clip == null || goGameMusic.audio.clip.name != NewMusic.name) {
				GameMusicScript musicScript = goGameMusic.GetComponent<GameMusicScript>();
				if (musicScript != null) {
					musicScript.ChangeAudioTrack(NewMusic);
				}
			}
		}
	}
}
