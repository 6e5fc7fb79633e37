/*
 * Turns the object's Animator off or on by call, and turns it back on every time the object is
 * enabled. DisableGameObject stops the animator and then deactivates the object at the end of the
 * frame through a coroutine.
 */
using UnityEngine;
using System.Collections;

public class DisableAnimation : MonoBehaviour {
	
	private Animator anim;
	
	void Awake() {
		anim = gameObject.GetComponent<Animator>();
	}
	
	void OnEnable() {
		// A previous DisableAnimator or DisableGameObject left the animator off, so it is turned
		// back on here.
		anim.enabled = true;
	}
	
	private void DisableAnimator() {
		anim.enabled = false;
	}
	public void EnableAnimator() {
		anim.enabled = true;
	}
	
	private void DisableGameObject() {
		anim.enabled = false;
		
		StartCoroutine("DelaySetInactive");
	}
	
	IEnumerator DelaySetInactive() {
		// wait for next render frame before setting to inactive, so that the GUI shows it
		yield return new WaitForEndOfFrame();
		
		gameObject.SetActive(false);
	}
	
	
}
