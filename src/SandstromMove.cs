/*
 * Slides this object along x at speed units per second, wrapping between -5 and 5, and mutes or
 * plays its audio according to the game's audio setting.
 */
using UnityEngine;

public class SandstromMove : MonoBehaviour {

	public Vector3 pos;
	public float speed = 1.0f;
	
	// Use this for initialization
	void Start () {
		if (!GameManager.Instance.IsAudioOn())
			audio.mute = true;
		else
		{
			audio.mute = false;
			audio.Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Sandrolli siirto
		pos = transform.position;
		pos.x += Time.deltaTime * speed;
		if (speed > 0)
		{
			// With speed 1, x at 4.99 plus a 0.02 step gives 5.01, which wraps to -5.
			if (pos.x > 5.0f)
				pos.x = -5.0f;
		}
		else
		if (pos.x < -5.0f)
			pos.x = 5.0f;
		transform.position = pos;
	}
}
