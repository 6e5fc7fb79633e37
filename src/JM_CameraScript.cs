/*
 * Makes the camera follow the player upward only: when the player reaches a new highest y, the
 * camera moves to cameraOffset above it. Reset restarts that maximum from the player's current
 * height.
 */
using UnityEngine;

public class JM_CameraScript : MonoBehaviour
{
	public Transform player;
	public Vector3 camPos;
	public float playerMaxY;
	private float currentY;
	public float cameraOffset = 2f;

	void Awake()
	{
		camPos = this.transform.position;
		playerMaxY = player.position.y;
	}

	void Update()
	{
		currentY = player.position.y;
		if (currentY > playerMaxY)
		{
			playerMaxY = currentY;
			camPos.y = currentY + cameraOffset;
			this.transform.position = camPos;
		}
	}

	public void Reset()
	{
		camPos = this.transform.position;
		playerMaxY = player.position.y;
	}
}
