/*
 * Runs this object's Animator only while its renderer is visible; Awake disables it so it stays
 * off until first seen.
 */
using UnityEngine;

public class VisibleCtrl : MonoBehaviour {

	private Animator	anim;

	void	Awake()
	{
		// Get animation
		anim = gameObject.GetComponent<Animator>();
		anim.enabled = false;
	}
	
	// Called by Unity automatically
	void	OnBecameVisible()
	{
		anim.enabled = true;
	}
	
	// Called by Unity automatically
	void	OnBecameInvisible()
	{
		anim.enabled = false;
	}
	
}
