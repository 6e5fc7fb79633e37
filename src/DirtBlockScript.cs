/*
 * Moves a breakable block through damage stages each time IncJump is called, showing dirtSprites
 * by stage, then spawns a pooled effect from the object named DirtPool and deactivates the block.
 * With GameManager's Booster2 on, the first call instead freezes the block on freezeSprite, and
 * later calls change nothing.
 */
using UnityEngine;

public class DirtBlockScript : MonoBehaviour {
	public Sprite[] dirtSprites;
	public Sprite freezeSprite;
	private int jumpCount;
	private SpriteRenderer sprite;
	private float LastJumpTime;
	private ParticleSystem pSystem;
	private GameObject goExplosion;

	private ObjectPooler dirtPool;

	void Awake()
	{
		GameObject go = GameObject.Find ("DirtPool");
		if (go!=null)
		{
			dirtPool = go.GetComponent<ObjectPooler>();
		}
		sprite = GetComponent<SpriteRenderer> ();
		// The time gap below is measured from this moment too, so a call in the first 0.8 seconds
		// after Awake is ignored.
		LastJumpTime = Time.time;

		pSystem = transform.FindChild ("AnimObj").gameObject.GetComponent<ParticleSystem> ();
	}

	// Use this for initialization
	void Start () {
		jumpCount = 0;
		SetSprite ();
	}

	public void IncJump()
	{
		if (GameManager.Instance.Booster2) 
		{
			// Only a block with no counted jumps can be frozen; after a normal jump has counted,
			// the booster branch does nothing.
			if (jumpCount == 0) 
			{
				goExplosion = dirtPool.GetPooledObject();
				if (goExplosion != null)
				{
					goExplosion.transform.position = transform.position;
					goExplosion.SetActive (true);
				}
				sprite.sprite = freezeSprite;
				jumpCount++;
			}
		}
		else 
		{
			// Check time between jumps
			if ((Time.time - LastJumpTime) < 0.8f) {
				return;
			}
			LastJumpTime = Time.time;
			
			jumpCount++;
			if (jumpCount < 3) {
				Invoke ("ChangeSprite", 1);
				pSystem.Play ();
			} else {

				goExplosion = dirtPool.GetPooledObject();
				if (goExplosion != null)
				{
					goExplosion.transform.position = transform.position;
					goExplosion.SetActive (true);
				}

				gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Invoke calls this by its string name, so renaming it silently stops the delayed sprite
	/// change.
	/// </summary>
	void ChangeSprite()
	{
		SetSprite();
	}

	void SetSprite()
	{
		// If jumpCount has no matching sprite, the current sprite stays.
		if (jumpCount < dirtSprites.Length) {
			sprite.sprite = dirtSprites[jumpCount];
		}
	}
}
