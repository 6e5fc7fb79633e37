/*
 * Acts as a hazard that fires once, when a collider on layermask comes within radius while the
 * object is within 6.5 units of the camera vertically. With Booster3 active, a pooled shield is
 * placed here and a shield sound plays. Otherwise aClip and the leaf particles play, and
 * goMessageReceiver gets OnHit with this object's name, the message JM_PlayerScript handles. Each
 * frame, an object more than 6 units below the camera is deactivated.
 */
using UnityEngine;

public class RottenFruitCollider : MonoBehaviour {

    public float radius = .5f;
    public AudioClip aClip;
    Collider2D hitS;
    public LayerMask layermask;
    public float moveSpeed = 8f;
	
	public GameObject goMessageReceiver;
	
	bool bCollected;

	public Vector3 targetPos;
	
	Vector3 target;
	
	Transform tr;
	
	Vector3 moveDirection;
	
	public ParticleSystem leafParticle;
	
	Animator anim;
	
	public float deltaY;

    private Transform trCam;
	
	ObjectPooler shieldPool;
	
	GameObject goShield;
	
	void Awake() {
		Transform trBody = transform.FindChild("Body");
		if( trBody != null) {
			anim = trBody.GetComponent<Animator>();	
		}
		
		// Any value set in the inspector is overwritten here.
		targetPos = new Vector3(-2.33f,4.66f,10);
		tr = transform;
		trCam = Camera.main.transform;
		
		Transform trLP = transform.FindChild("Leaf Particle System");
		if( trLP != null) {
			leafParticle = trLP.GetComponent<ParticleSystem>();	
			if( leafParticle != null) {
				// Leaves go on sorting layer 7 at order -1, the same settings the player's death
				// leaves use.
				leafParticle.renderer.sortingLayerID = 7;
				leafParticle.renderer.sortingOrder = -1;
			}
		}
	}
	
	void Start() {
	
		GameObject goSP = GameObject.Find("ShieldPool");
		if( goSP != null) {
			shieldPool = goSP.GetComponent<ObjectPooler>();	
		}
		
		
		if( anim != null) {
			anim.SetTrigger("Reset");
		}
	}

	void Update() {
		deltaY = (tr.position.y - trCam.position.y);
		if (deltaY < -6)
        {
            gameObject.SetActive(false);
        }
		
			if (!bCollected)
	        {
				deltaY = tr.position.y - trCam.position.y;
				
				if(deltaY > -6.5f && deltaY < 6.5f) {
		            hitS = Physics2D.OverlapCircle(tr.position, radius, layermask);
		            if (hitS != null && hitS.gameObject != this)
		            {
						// Nothing here clears bCollected, so each object triggers at most once.
						bCollected = true;
						if( GameManager.Instance.Booster3) {
							goShield = shieldPool.GetPooledObject();
							// If the pool returns nothing, no shield or sound appears, but the
							// object still counts as collected.
							if( goShield != null) {
								
								AudioManager.Instance.PlayClipAtPoint(AudioManager.AudioSX.Shield, transform.position);
								
								goShield.transform.position = transform.position;
								goShield.SetActive(true);
							}
						} else {
							AudioManager.Instance.PlayClipAtPoint(aClip, transform.position);
							if( leafParticle != null) {
								leafParticle.Play();		
							}
							// Sound and particles do not depend on a receiver; the Hit animation
							// and the message do.
							if( goMessageReceiver != null)  {
								if( anim != null) {
									anim.SetTrigger("Hit");		
								}
								goMessageReceiver.SendMessage("OnHit", gameObject.name, SendMessageOptions.DontRequireReceiver);
							}
						}
					}			
				}
			}


    }

}
