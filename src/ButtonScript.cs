/*
 * Turns a single-finger tap on this object's 2D collider into a button press. When a touch begins,
 * its screen position is converted to a world point and tested against layerMask; if this object
 * is the hit, the button is marked as held and the animator shows it pressed. When that touch ends
 * on the same object, ButtonUp plays the click sound and sends OnButtonPressed with buttonName.
 * When it ends elsewhere, the pressed look is only cleared.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {

    Animator anim;
	
	public GameObject goAnim;
	
	public string buttonName;
	
	public GameObject messageReceiver;
	
	public bool playAudioOnClick;
	
	public LayerMask layerMask;
	
	public bool sendMessage = true;
	
	Vector2 touchStartPos;
	Vector2 touchEndPos;

	
	Touch t;
	
	GameObject goS;
	GameObject goE;
	
	bool buttonHit = false;
	
	Vector3 wp;
	Vector3 wpE;
	
	Vector2 sp = new Vector2(0,0);
	Vector2 ep = new Vector2(0,0);
	
	public float animSpeed = 1f;
	
	Collider2D hitS;
	Collider2D hitE;
	
	int audioIndex;

	
	
    /// <summary>
    /// The Animator on goAnim takes priority over one on this object, and animSpeed is applied once
    /// here, so later changes to animSpeed have no effect.
    /// </summary>
    void Awake()
    {
		if( goAnim != null) {
			anim = goAnim.GetComponent<Animator>();
		}
		
		if( anim == null) {
			anim = GetComponent<Animator>();
        }
		
		
		if( anim != null) {
			anim.speed = animSpeed;	
		}
		
		
		audioIndex = AudioManager.AudioSX.Button;
    }

    // Use this for initialization
    void Start()
    {		

    }
	


    // Update is called once per frame
    void Update()
    {
		// Frames with no touches or with several touches are skipped entirely, including their
		// Began and Ended phases.
		if( Input.touchCount == 1) {
			t = Input.GetTouch(0);
			
			if( t.phase == TouchPhase.Began) {
				// Cleared on every new press, so only a press that starts on this button can lead
				// to a release.
				buttonHit = false;
				
				touchStartPos = t.position;
				wp = Camera.main.ScreenToWorldPoint(touchStartPos);
				
				sp.x = wp.x;
				sp.y = wp.y;
				// The world z is dropped, so the test is a 2D point overlap at the finger's x and
				// y.
				hitS = Physics2D.OverlapPoint(sp, layerMask);
			
                if (hitS != null)
                {
                    goS = hitS.transform.gameObject;
						if( goS == gameObject) {
						buttonHit = true;
						
						ButtonDown();
					}
                }				
			} else if( t.phase == TouchPhase.Ended && buttonHit) {
				buttonHit = false;
				
				
				touchEndPos = t.position;
				
				wpE = Camera.main.ScreenToWorldPoint(touchEndPos);
				
				ep.x = wpE.x;
				ep.y = wpE.y;
				hitE = Physics2D.OverlapPoint(ep, layerMask);
				if( hitE) {
					goE = hitE.transform.gameObject;
					// The release must hit the same object the press hit, and it must be this
					// button; dragging off before lifting clears the pressed look and sends
					// nothing.
					if( goS == goE	&& goS == gameObject) {
						goS = null;
						
						ButtonUp();
					} else {
						ResetButtonDown();
					}
				} else {
					ResetButtonDown();
				}
			}
			
			}
    }
	
	void ResetButtonDown() {
		if( anim != null) {
			anim.SetBool("ButtonDown", false);
		}			
	}
	
	void ButtonDown() {
		if( anim != null) {
			anim.SetBool("ButtonDown", true);
		}			
	}
	
	void ButtonUp() {

		ResetButtonDown();
		
		if( anim != null) {
			anim.SetBool("ButtonDown", false);
		}			
			
		// With sendMessage false, neither the click sound nor the message is sent.
		if( sendMessage) {
		if( GameManager.Instance.IsAudioOn()) {
			if(playAudioOnClick) {
				AudioManager.Instance.PlayClip( audioIndex);
			}
		}	
		// An explicit messageReceiver wins; otherwise the parent gets the message, and with
		// neither nothing is sent.
		if( messageReceiver != null) {
			messageReceiver.SendMessage("OnButtonPressed", buttonName, SendMessageOptions.DontRequireReceiver);
		} else if( transform.parent != null) {
			transform.parent.SendMessage("OnButtonPressed", buttonName, SendMessageOptions.DontRequireReceiver);	
		}
		}
		
	}
	
}
