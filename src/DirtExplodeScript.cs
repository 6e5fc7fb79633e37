/*
 * Plays aClip at this object's position through AudioManager. DisableGameObject starts the Delay
 * coroutine, which deactivates the object at the end of the current frame.
 */
using UnityEngine;
using System.Collections;

public class DirtExplodeScript : MonoBehaviour {
	
	public AudioClip aClip;
	
	private void DisableGameObject() {
		StartCoroutine("Delay");
	}
	
	IEnumerator Delay() {
		yield return new WaitForEndOfFrame();
		
		gameObject.SetActive(false);
	}
	
	private void PlayAudio() {
		AudioManager.Instance.PlayClipAtPoint(aClip, this.transform.position);
	}	
}
