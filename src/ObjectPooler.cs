/*
 * Reuses instances of one prefab, all parented to this object; Start must run first to fill the
 * list with pooledAmount inactive copies.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPooler : MonoBehaviour {
	public GameObject pooledObject;
	public int pooledAmount = 10;
	public bool willGrow = true;
	
	List<GameObject> pooledObjects;
	private int i1;
	
	// Use this for initialization
	void	Start () {
		pooledObjects = new List<GameObject>();
		for (int i = 0; i < pooledAmount; ++i)
		{
			GameObject obj = (GameObject) Instantiate(pooledObject);
			obj.transform.parent = transform;
			obj.SetActive(false);
			pooledObjects.Add (obj);
		}
	}
	
	public GameObject	GetPooledObject()
	{
		for (i1 = 0; i1 < pooledObjects.Count; ++i1)
		{
			if (!pooledObjects[i1].activeSelf) 
				return pooledObjects[i1];
		}
		// When every copy is active, a new one is added and returned in the prefab's own active
		// state; with willGrow false the caller gets null.
		if (willGrow)
		{
			GameObject obj = (GameObject) Instantiate(pooledObject);
			obj.transform.parent = transform;
			pooledObjects.Add(obj);
			return obj;
		}
		return null;
	}
	
}
