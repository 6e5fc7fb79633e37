/*
 * Deactivates any object tagged Block or Coin that enters its trigger and ignores all others.
 */
using UnityEngine;

public class JM_BlockDestroyer : MonoBehaviour
{
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Block")
		{
			other.gameObject.SetActive(false);
		}
		else if (other.tag == "Coin")
		{
			other.gameObject.SetActive(false);
		}
	}
}
