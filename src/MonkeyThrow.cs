/*
 * Plays a throw on a timer: Start schedules Throw after throwInterval, and ThrowEnd resets the
 * animator and schedules the next one, so the cycle goes on only while ThrowEnd is invoked after
 * each throw.
 */
using UnityEngine;

public class MonkeyThrow : MonoBehaviour {
	
	Animator anim;
	
	public float throwInterval = 3f;
	
    public bool facingRight = true;
	
	GameManager gm;
	// Use this for initialization
	void Awake () {
		anim = GetComponent<Animator>();
		if( !facingRight)
			Flip();
		
	}
	
	void Start() {
		Invoke("Throw", throwInterval);
		gm = GameManager.Instance;
	}

	/// <summary>
	/// The AudioSource plays only when the game's audio is on.
	/// </summary>
	void PlayAudio() {
		if( gm.IsAudioOn()) {
			audio.Play();
		}
	}
	
	void Throw() {
		anim.SetTrigger("ThrowRight");
	}
	
	void ThrowEnd() {
		anim.SetTrigger("Reset");
		Invoke("Throw", throwInterval);
	}

    public void Flip() {
		facingRight = !facingRight;
        Vector3 localScale = transform.localScale;
        localScale.x *= -1;
        transform.localScale = localScale;
	}
}
