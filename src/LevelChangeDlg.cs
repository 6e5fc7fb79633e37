/*
 * Fades in a Background child sprite. Awake caches the child's renderer and deactivates the
 * object. Each enable resets the alpha to 0, and Update then raises it by speed every frame.
 */
using UnityEngine;

public class LevelChangeDlg : MonoBehaviour {
	
	public float speed = 0.1f;
	
	private SpriteRenderer srBackground;
	private Color c;
	
	void Awake () {
		srBackground = gameObject.transform.FindChild("Background").gameObject.GetComponent<SpriteRenderer>();
		
		gameObject.SetActive(false);
	}
	
	void Start () {
	
	}
	
	void OnEnable () {
		// set default
		c = srBackground.color;
		c.a = 0f;
		srBackground.color = c;
	}
	
	void Update () {
		// fade the texture here
		if (c.a < 1f) {
			// The step is per frame, not per second: a speed of 0.1 reaches full alpha after about
			// 10 frames at any frame rate.
			c.a += speed;
			srBackground.color = c;
		}
	}
}
