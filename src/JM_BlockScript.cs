/*
 * Moves a block back and forth along x between leftMax and rightMax at speed units per second.
 */
using UnityEngine;

public class JM_BlockScript : MonoBehaviour
{
	public float speed = 1;

	private Transform tr;
	private bool moveRight;
	private Vector3 left = new Vector3(-1, 0, 0);
	private Vector3 right = new Vector3(1, 0, 0);

	public float rightMax = 2.3f;
	public float leftMax = -2.3f;

	void Awake()
	{
		tr = this.gameObject.transform;
	}

	void Update()
	{
		// The direction flips only after a limit is passed, so the block can go slightly past it.
		// Because moveRight starts false, the block starts moving left.
		if (tr.position.x > rightMax)
		{
			moveRight = false;
		}
		else if (tr.position.x < leftMax)
		{
			moveRight = true;
		}

		if (moveRight)
		{
			tr.Translate(right * speed * Time.deltaTime);
		}
		else
		{
			tr.Translate(left * speed * Time.deltaTime);
		}
	}
}
