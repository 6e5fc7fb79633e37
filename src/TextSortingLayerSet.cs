/*
 * Runs once at Start and gives every MeshRenderer on this object and its children the chosen
 * sorting layer and order.
 */
using UnityEngine;


public class TextSortingLayerSet : MonoBehaviour
{
	public GameSortingLayers sortingLayer;
	public int sortingOrder = 10;

	// Use this for initialization
	void Start ()
	{
		var renderers = gameObject.GetComponentsInChildren<MeshRenderer>();
		foreach (var r in renderers)
		{
			r.sortingLayerID = (int)sortingLayer;
			r.sortingOrder = sortingOrder;
		}
	}
}
