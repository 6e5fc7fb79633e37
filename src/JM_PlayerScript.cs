/*
 * Controls the player character. FixedUpdate detects ground, drives the animator, moves the body
 * sideways from move and turns the sprite to face that way. Update jumps automatically whenever
 * the player is grounded, and reads touches on the left and right buttons into move. The two
 * methods share state: Update writes move, FixedUpdate reads it, and FixedUpdate writes
 * groundCollider and grounded, which Update reads. OnHit, received by SendMessage, disables
 * controls and bounces the body. Update then waits until the body has fallen below the camera
 * before telling goGUI the player died, and Reset puts everything back.
 */
using UnityEngine;

public class JM_PlayerScript : MonoBehaviour {
	
	public GameObject goNinjaMask;
	public GameObject goNinjaRope;
	
	public GameObject goGUI;
	
	public GameObject playerSprite;
	public GameObject goInfoDialog;
	public GameObject goHelpDlg;
	
	bool aTouch = false;
	
	public GameObject goLeft;
    public GameObject goRight;
    public LayerMask lmask;
    bool btnLeft = false;
    bool btnRight = false;
    public float maxSpeed = 10f;
    float move = 0;

    Vector3 wp;
    Vector2 touchPos;
    GameObject go;

    bool btnPressed = false;
	
	public bool facingRight = true;

    Animator anim;
    public bool grounded;
    public Transform groundCheck;
    public float groundRadius = 0.1f;
    public LayerMask whatIsGround;
	
	public float yVelocity;
	
	public float pressScale = 0.92f;
    Vector3 pressV3 = new Vector3();
    Vector3 origScale = new Vector3();
	
	public float jumpForce = 700f;
	
	public CircleCollider2D cc2D;
	public BoxCollider2D bc2D;
	
	Vector2 resetVelocity;
	Vector2 jumpForceVelocity;
	Vector2 moveVelocity;
	
	int touchIndex;
	Touch touch;
	
	Collider2D groundCollider;
	
	public int jumpCount = 0;
	
	public bool canJumpAgain = true;
	
	bool hasMoved;
	
	float startTime;
	
	bool firstMove;
	
	bool isHelpDlgActive;
	
	LvlGoalsDlgScript lvlGoalsScript;
	
	bool bControlsEnabled;
	
	Transform trColliderBody;
	
	Transform trMainCamera;
	
	public GameObject goDeathLeafs;
	public GameObject goDLeafs;
	
	public float jumpStartTime;
	
	private Collider2D hit;
	
	void Awake() {
		// instantiate the death leafs model
		goDLeafs = (GameObject)Instantiate( goDeathLeafs);
		// The leaf effect stays hidden until OnHit moves it to the player and shows it; Reset
		// hides it again.
		goDLeafs.renderer.sortingLayerID = 7;
		goDLeafs.renderer.sortingOrder = -1;
		goDLeafs.SetActive( false);
		// This has to happen in Awake, because Start calls Reset, which switches this child back
		// on.
		trColliderBody = transform.FindChild("ColliderBody");
	}
	
	// Use this for initialization
	void Start () {
		trMainCamera = Camera.main.transform;
		
		lvlGoalsScript = goInfoDialog.GetComponent<LvlGoalsDlgScript>();
		
		jumpForceVelocity.x = 0;
		// The same upward force is used for normal jumps and for the bounce in OnHit, and it is
		// read from jumpForce only once here.
		jumpForceVelocity.y = jumpForce;
		
		resetVelocity.x = 0;
		resetVelocity.y = 0;
		
		CheckCostume();
		
		cc2D = GetComponent<CircleCollider2D>();
		 
		anim = playerSprite.GetComponent<Animator>();
		
		// Both buttons share goLeft's original scale; when pressed they shrink by pressScale, so a
		// scale of 1 becomes 0.92.
		origScale = goLeft.transform.localScale;
		pressV3.x = goLeft.transform.localScale.x * pressScale;
		pressV3.y = goLeft.transform.localScale.y * pressScale;
		
		Reset();
		
	}
	
	public void CheckCostume() {
		// check costume
		if( GameManager.Instance.gamePrefs.Player.OwnNinjaMask && GameManager.Instance.gamePrefs.Player.WearedNinjaMask) {
			goNinjaMask.SetActive( true);
			goNinjaRope.SetActive( true);
		} else {
			goNinjaMask.SetActive(false);
			goNinjaRope.SetActive( false);
		}	
	}

    void FixedUpdate()
    {
		// While dead, ground detection and sideways movement stop, and the body falls under
		// physics alone.
		if( !bControlsEnabled) {
			return;
		}
        // grounded detection
        groundCollider = Physics2D.OverlapCircle(groundCheck.position, groundRadius , whatIsGround);
		if( groundCollider != null) {
			grounded = true;
		} else {
			grounded = false;
		}
		

        anim.SetBool("Grounded", grounded);
		
		yVelocity = rigidbody2D.velocity.y;

        anim.SetFloat("VSpeed", yVelocity);
		
		// While moving upward the circle collider is off and canJumpAgain is false, so Update
		// cannot start another jump mid-rise.
		if( yVelocity > 0) {
			canJumpAgain = false;
			cc2D.enabled = false;
		} else {
			canJumpAgain = true;
			cc2D.enabled = true;
		}			
        
		// limit player position to left and right screen
        if (transform.position.x > 2.5 && move == 1)
        {
            move = 0;
        }
        else if (transform.position.x < -2.5 && move == -1)
        {
            move = 0;
        }
		
		// apply left/right movement
        moveVelocity.x = move * maxSpeed;
        // The horizontal speed is replaced, while the vertical speed from gravity or a jump is
        // kept.
        moveVelocity.y = rigidbody2D.velocity.y;
        rigidbody2D.velocity = moveVelocity;
		
		// check character facing
        if (move > 0 && !facingRight)
            Flip();
        else if (move < 0 && facingRight)
            Flip();
    }

	// Update is called once per frame
	void Update () {

		if( !bControlsEnabled) {
			// check for fall off
			if( transform.position.y - trMainCamera.position.y < -8) {
				goGUI.SendMessage("OnPlayerDied", SendMessageOptions.DontRequireReceiver);			
			}
			return;
		}
		
		

		// Jumps fire automatically whenever the last physics step found ground. The 0.1 s gap
		// blocks repeats: after a jump at 5.00 s, the next can come only after 5.10 s.
		if( groundCollider != null && grounded && canJumpAgain && (Time.time - jumpStartTime > 0.1f)) {
			canJumpAgain = false;
			
			// Ground tagged "Dirt" also has IncJump called on its DirtBlockScript and plays a
			// different sound.
			if( groundCollider.gameObject.tag == "Dirt") {
				groundCollider.gameObject.GetComponent<DirtBlockScript>().IncJump();
				AudioManager.Instance.PlayClip(AudioManager.AudioSX.DirtJump);
	
			} else {
				AudioManager.Instance.PlayClip(AudioManager.AudioSX.Jump);
			}
			
			// Vertical speed is zeroed before the force is added, so every jump starts the same
			// way whatever the fall speed was. Horizontal speed is kept.
			resetVelocity.x = rigidbody2D.velocity.x;
	        rigidbody2D.velocity = resetVelocity;
	        rigidbody2D.AddForce( jumpForceVelocity);
			
			// Only jumps made after the first button press are counted.
			if( hasMoved && (Time.time - jumpStartTime > 0.1f)) {
				jumpCount++;
			}			
			
			jumpStartTime = Time.time;

		}

        // Nothing resets aTouch to false, so after the first touch, move is recomputed every frame
        // and drops to 0 once all fingers lift.
        if (Input.touchCount > 0)
        {
            aTouch = true;
        }
        else if (btnPressed)
        {
            btnPressed = false;
            goRight.transform.localScale = origScale;
            goLeft.transform.localScale = origScale;
        }

        if (aTouch)
        {

            move = 0;
            btnLeft = false;
            btnRight = false;

            // Every touch is tested, so separate fingers can press both buttons; that case cancels
            // out to move 0.
            for (touchIndex = 0; touchIndex < Input.touchCount; touchIndex++)
            {
                touch = Input.GetTouch(touchIndex);
                wp = Camera.main.ScreenToWorldPoint(touch.position);

                touchPos.x = wp.x;
                touchPos.y = wp.y;
                hit = Physics2D.OverlapPoint(touchPos, lmask);
			

                if (hit)
                {
                    go = hit.transform.gameObject;

                    if (go == goRight)
                    {
						if( !hasMoved) {
							startTime = Time.time;
							hasMoved = true;
						}

                        btnPressed = true;
                        btnRight = true;
                        goRight.transform.localScale = pressV3;
                        move = 1;


                    }
                    else if (go == goLeft)
			  	        {
						if( !hasMoved) {
							startTime = Time.time;
							hasMoved = true;
						}
                        btnPressed = true;
               			btnLeft = true;
               			goLeft.transform.localScale = pressV3;
               			move = -1;
                    }

                }
            }
            if (btnRight && btnLeft)
            {
                move = 0;
            }

        }
		

		
		// Runs once after each Reset, at the first button press, fading out the goals dialog if it
		// is showing.
		if( firstMove && hasMoved) {
			firstMove = false;
			
			if( goInfoDialog.activeSelf) {
				lvlGoalsScript.FadeOut();	
			}
			
			if( isHelpDlgActive) {
			}
		}


	}

    /// <summary>
    /// Mirrors the player by negating the x scale, which keeps it in step with facingRight.
    /// </summary>
    private void Flip()
    {

        facingRight = !facingRight;
        Vector3 localScale = transform.localScale;
        localScale.x *= -1;
        transform.localScale = localScale;

    }
	
	/// <summary>
	/// OnHit zeroes resetVelocity, so after a death the body restarts at rest. This also restarts
	/// the jump count and the start time that GetJumpCount and GetStartTime report.
	/// </summary>
	public void Reset() {
		move = 0;
		if( goDLeafs != null) {
			goDLeafs.SetActive( false);
		}
		bControlsEnabled = true;
		if( anim != null) {
			 anim.SetTrigger("Reset");
		}
		trColliderBody.gameObject.SetActive(true);
		if( cc2D != null) {
			cc2D.enabled = true;
		}
		SetFace(true);
		
		if( GameManager.Instance.currentLevel == 1) {
		}  else {
			isHelpDlgActive = false;
		}
		
		rigidbody2D.velocity = resetVelocity;
		jumpCount = 0;
		hasMoved = false;
		firstMove = true;
		startTime = Time.time;

	}
	
	public int GetJumpCount() {
		return jumpCount;	
	}
	
	/// <summary>
	/// Returns the time of the last Reset, or of the first button press after it.
	/// </summary>
	public float GetStartTime() {
		return startTime;	
	}
	
	/// <summary>
	/// The name is the sender's object name. Senders named "Sandstrom", "SandstromML" or
	/// "SandstromMR" do not show the leaves. Every hit turns off both colliders, gives an upward
	/// kick and disables controls until Reset.
	/// </summary>
	void OnHit(string name) {
		if( name != "Sandstrom" && name != "SandstromML" && name != "SandstromMR") {
			goDLeafs.transform.position = transform.position;
			goDLeafs.SetActive( true);
		}
		resetVelocity.x = 0;
		trColliderBody.gameObject.SetActive( false);
		cc2D.enabled = false;
		rigidbody2D.velocity = Vector2.zero;
		rigidbody2D.AddForce( jumpForceVelocity);
		anim.SetTrigger("Die");
		SetFace(false);
		
		bControlsEnabled = false;
	}
	
	void SetFace( bool happy) {
	}
}
