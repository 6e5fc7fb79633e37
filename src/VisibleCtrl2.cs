/*
 * Enables this component while its renderer is visible and disables it otherwise.
 */
using UnityEngine;

public class VisibleCtrl2 : MonoBehaviour {

	void OnBecameVisible()
	{
		// Activate this script
		enabled = true;
	}
	
	void OnBecameInvisible()
	{
		// Deactivate this script
		enabled = false;
	}
	
}
