/*
 * Applies the inspector-set sorting layer ID and order to this object's MeshRenderer on every
 * enable.
 */
using UnityEngine;

public class SortingLayerSet : MonoBehaviour
{
	public int sortingLayerId;
	public int sortingLayerOrder;
	
	void OnEnable()
	{
		gameObject.GetComponent<MeshRenderer>().sortingLayerID = sortingLayerId;
		gameObject.GetComponent<MeshRenderer>().sortingOrder = sortingLayerOrder; 
	}
}
