/*
 * Drives one collectible pickup. Each frame, while it sits within 6.5 units above or below the
 * main camera, it checks for an overlap on the masked layers. When a magnet is on, it also checks
 * whether the player is in a vertical band. Either way it reports the pickup to the goal dialog by
 * object name. Once collected it stops checking and flies toward the player if a magnet pulled it,
 * then toward a fixed offset from the camera, and deactivates itself there. SetMessageReceiver
 * must run before any pickup, because the audio manager it fetches is used without a null check.
 */
using UnityEngine;

public class FruitCollider : MonoBehaviour
{
	public AudioClip aClip;
	public AudioClip aMagnetClip;

	private Collider2D hitS;
	public LayerMask layermask;

	private bool bCollected;
	
	public Vector3 targetPos;
	private Vector3 target;
	private Transform tr;
	private Vector3 moveDirection;
	private Transform trCam;
	private ParticleSystem leafParticle;

	public bool magnetActive;
	public Transform playerTr;
	private bool magnetCollect;

	private float deltaY;
	private float deltaX;

	public bool isFood;

	// magnet variables
	public float radius = 0.5f;
	public float moveSpeed = 8f;
	public float magnetDeltaMax = 1f;
	public float magnetDeltaMin = -1f;

	// goal dialog script
	private GoalDialogScript gScript;
	private AudioManager am;

	void Awake()
	{
		// The camera flight adds this to the camera's position every frame, so the goal moves with
		// the camera. Its y and z match what GoalDialogScript.GetPosition returns.
		targetPos = new Vector3(-2.33f, 4.66f, 10f);
		tr = transform;
		trCam = Camera.main.transform;
		Transform particleTransform = transform.FindChild("Leaf Particle System");
		if (particleTransform != null)
		{
			leafParticle = particleTransform.GetComponent<ParticleSystem>();
		}
	}

	public void SetMessageReceiver(GameObject gobj)
	{
		gScript = gobj.GetComponent<GoalDialogScript>();
		am = AudioManager.Instance;
	}

	void Update()
	{
		if (bCollected == false)
		{
			// check if trigger collision sphere is within camera delta
			deltaY = tr.position.y - trCam.position.y;
			// Pickups far from the camera are skipped entirely. For example, a fruit at y 20 with
			// the camera at y 10 has a delta of 10 and is ignored.
			if (deltaY > -6.5f && deltaY < 6.5f)
			{
				hitS = Physics2D.OverlapCircle(tr.position, radius, layermask);
				if (hitS != null)
				{
					if (hitS.gameObject != this)
					{
						// on collected
						bCollected = true;

						// play sound
						am.PlayClipAtPoint(aClip, transform.position);

						if (leafParticle != null)
						{
							leafParticle.Play();
						}
						
						// send message to GoalScript
						if (gScript != null)
						{
							gScript.OnCollected(gameObject.name);
						}
					}
				}

				// Testing bCollected again means a pickup caught by the overlap above is not
				// reported a second time by the magnet in the same frame.
				if (magnetActive && bCollected == false)
				{
					// check if object within magnet delta (y position)
					deltaY = tr.position.y - playerTr.position.y;
					// Only vertical distance counts, and both bounds are exclusive. With the
					// defaults of −1 and 1, a fruit 0.5 above the player is pulled in whatever its
					// horizontal distance.
					if (deltaY > magnetDeltaMin && deltaY < magnetDeltaMax)
					{
						bCollected = true;
						magnetCollect = true;

						// play sound
						am.PlayClipAtPoint(aMagnetClip, transform.position);

						// send message to GoalScript
						if (gScript != null)
						{
							gScript.OnCollected(gameObject.name);
						}
					}
				}
			}
		}
		else
		{
			if (magnetCollect)
			{
				moveDirection = playerTr.position - tr.position;
				// The target is moveSpeed times the remaining offset ahead, and Lerp with
				// deltaTime then moves moveSpeed*deltaTime of the gap. At 8 and 60 fps that is
				// about 13% per frame. A frame longer than 1/moveSpeed seconds steps past the
				// player.
				target = (moveDirection * moveSpeed) + tr.position;
				tr.position = Vector3.Lerp(tr.position, target, Time.deltaTime);
				deltaX = tr.position.x - playerTr.position.x;
				deltaY = tr.position.y - playerTr.position.y;
				// Within 0.3 units on both axes the pull ends and the normal pickup sound plays.
				// The same frame then continues into the camera flight below.
				if (deltaX < 0.3f && deltaX > -0.3f && deltaY < 0.3f && deltaY > -0.3f)
				{
					magnetCollect = false;
					am.PlayClipAtPoint(aClip, transform.position);
				}
			}

			if (magnetCollect == false)
			{
				moveDirection = trCam.position + targetPos - tr.position;
				target = (moveDirection * moveSpeed) + tr.position;
				tr.position = Vector3.Lerp(tr.position, target, Time.deltaTime);
				// Arrival is judged by height alone: once within 0.1 of the target y relative to
				// the camera, the particles stop and the object is deactivated.
				if (tr.position.y > targetPos.y + trCam.position.y-0.1f)
				{
					if (leafParticle != null)
					{
						leafParticle.Stop();
					}

					gameObject.SetActive(false);
				}
			}
		}
	}

	public void SetFood()
	{
		isFood = true;
	}

	/// <summary>
	/// b1 enables the pull only for objects named Coin1, and b4 only for food. Any other case
	/// switches the magnet off, while the two methods below only ever switch it on.
	/// </summary>
	public void ActivateMagnets(Transform playertrans, bool b1, bool b4)
	{
		// behavior based on what magnets are available
		if (b1 && gameObject.name == "Coin1")
		{
			playerTr = playertrans;
			magnetActive = true;
		}
		else if (b4 && isFood)
		{
			playerTr = playertrans;
			magnetActive = true;
		}
		else
		{
			magnetActive = false;
		}
	}

	public void ActivateCoinMagnet(Transform playertrans)
	{
		if (gameObject.name == "Coin1")
		{
			playerTr = playertrans;
			magnetActive = true;
		}
	}

	public void ActivateFoodMagnet(Transform playertrans)
	{
		if (isFood)
		{
			playerTr = playertrans;
			magnetActive = true;
		}
	}
}
