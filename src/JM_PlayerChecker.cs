/*
 * A collider tagged Player entering the trigger is deactivated, and goMsgReceiver is sent
 * OnPlayerDied.
 */
using UnityEngine;

public class JM_PlayerChecker : MonoBehaviour
{
	public GameObject goMsgReceiver;

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player")
		{
			other.gameObject.SetActive(false);
			goMsgReceiver.SendMessage("OnPlayerDied", SendMessageOptions.DontRequireReceiver);
		}
	}
}
