/*
 * Spins the object about z at speed per second and snaps it back to its Awake rotation once the
 * quaternion's z component drops below −0.2.
 */
using UnityEngine;

public class JMSpecial : MonoBehaviour
{
	public bool rotate = true;
	public float speed = 1f;
	private float currRotate;
	private Quaternion r;

	void Awake()
	{
		r = transform.rotation;
	}

	void Update()
	{
		if (rotate)
		{
			transform.Rotate(0, 0, speed * Time.deltaTime);
			currRotate = transform.rotation.z;
			if (currRotate < -0.2f)
			{
				transform.rotation = r;
			}
		}
	}
}
