/*
 * Enables the FruitCollider on this object's grandparent while this object's renderer is seen by
 * any camera, and disables it otherwise.
 */
using UnityEngine;

public class VisibleCoin : MonoBehaviour {

	public FruitCollider	fcScript;

	void	Awake()
	{
		fcScript = transform.parent.parent.GetComponent<FruitCollider>();
	}

	// Called by Unity automatically
	void OnBecameVisible()
	{
		// Enable scripts
		fcScript.enabled = true;
	}
	
	// Called by Unity automatically
	void OnBecameInvisible()
	{
		// Disable scripts
		fcScript.enabled = false;
	}
	
}
