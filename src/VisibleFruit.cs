/*
 * Enables the grandparent's FruitCollider and the ShineRotate on its Shine1 child while this
 * renderer is visible, and disables both otherwise.
 */
using UnityEngine;

public class VisibleFruit : MonoBehaviour {

	public FruitCollider	fcScript;

	public ShineRotate srScript;
	
	void	Awake()
	{
		fcScript = transform.parent.parent.GetComponent<FruitCollider>();
		
		// The grandparent must have a direct child named Shine1, since Find returns null
		// otherwise.
		srScript = transform.parent.parent.Find("Shine1").GetComponent<ShineRotate>();
	}

	// Called by Unity automatically
	void OnBecameVisible()
	{
		// Enable scripts
		fcScript.enabled = true;
		srScript.enabled = true;
	}
	
	// Called by Unity automatically
	void OnBecameInvisible()
	{
		// Disable scripts
		fcScript.enabled = false;
		srScript.enabled = false;
	}
	
}
