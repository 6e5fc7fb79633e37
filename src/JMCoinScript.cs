/*
 * When a collider tagged Player enters, the coin hides itself and sends OnCoinHit with its
 * position to the object named GUI, if that object was found.
 */
using UnityEngine;

public class JMCoinScript : MonoBehaviour
{
	public GameObject goGUI;

	void Awake()
	{
		goGUI	= GameObject.Find("GUI");
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other != null)
		{
			if (other.tag == "Player")
			{
				gameObject.SetActive(false);
				if (goGUI != null)
				{
					goGUI.SendMessage("OnCoinHit", this.gameObject.transform.position, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
}
