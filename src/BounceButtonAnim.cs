/*
 * Animates a press when a lone touch begins on this object's 2D collider, and releases it when
 * that touch ends.
 */
using UnityEngine;

public class BounceButtonAnim : MonoBehaviour {
	
	public LayerMask lMask;
	private Animator anim;
	private Vector2 sp = new Vector2(0.0f, 0.0f);
	private bool buttonHit;
	private Vector3 wp;
	private Collider2D hitS;
	public float animSpeed = 1.0f;
	private Touch t;

	void Awake() {
		anim = gameObject.GetComponent<Animator>();
		// Copied once, so later animSpeed changes don't reach the Animator.
		anim.speed = animSpeed;
		buttonHit = false;
	}
	
	void Update () {
		if(Input.touchCount == 1) {
			t = Input.GetTouch(0);
			if (t.phase == TouchPhase.Began) {
				buttonHit = false;
				wp = Camera.main.ScreenToWorldPoint(t.position);
				sp.x = wp.x;
				sp.y = wp.y;
				// Only colliders on lMask layers are tested, and the hit must be this object's
				// own.
				hitS = Physics2D.OverlapPoint(sp,lMask);
		
				if(hitS != null && hitS.gameObject == gameObject) {
					ButtonDown();
				}
			}
			else if (t.phase == TouchPhase.Ended && buttonHit) {
				// Only a touch that pressed this button can release it.
				ButtonUp();
			}
		}
	}
	void ButtonDown() {
		buttonHit = true;
		if(anim != null) {
			anim.SetBool("ButtonDown", true);
		}
	}
	
	void ButtonUp() {
		buttonHit = false;
		if(anim != null) {
			anim.SetBool("ButtonDown", false);
		}
	}
}
