/*
 * Each frame tests a circle of the given radius around the child FlagCollider against layermask.
 * When a collider is found, it plays aClip and the child particle system and tells the GUI
 * object's Game1GUIScript that the level is finished.
 */
using UnityEngine;

public class FlagColliderScript : MonoBehaviour
{
	public AudioClip aClip;

	private Collider2D hitS;
	public LayerMask layermask;
	public float radius = 0.5f;
	
	public GameObject goMessageReceiver;
	
	Transform tr;
	ParticleSystem particle;
	
	Game1GUIScript guiScript;

	AudioManager am;
	
	void Awake()
	{
		tr = transform.FindChild("FlagCollider");
		particle = transform.FindChild("Particle System").GetComponent<ParticleSystem>();

		if (particle!=null)
		{
			// put particle to behind column
			particle.renderer.sortingLayerID = 7;
			particle.renderer.sortingOrder = -1;
		}
		
	}

	void Start()
	{
		goMessageReceiver = GameObject.Find ("GUI");
		// The GUI object or its script may be missing; then a hit plays only the sound and the
		// particles.
		if (goMessageReceiver!=null)
		{
			guiScript = goMessageReceiver.GetComponent<Game1GUIScript>();
		}

		am = AudioManager.Instance;

	}

    void Update()
    {
		hitS = Physics2D.OverlapCircle (tr.position, radius, layermask);
		
		if (hitS != null && hitS.gameObject != this) 
		{	
			am.PlayClipAtPoint(aClip, transform.position);
			particle.Play();

			if (guiScript != null)
			{
				guiScript.OnLevelFinish();
			}
		}
		
    }
}
