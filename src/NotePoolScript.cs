using UnityEngine;
using System.Collections.Generic; // C# Lists 

public class NotePoolScript : MonoBehaviour {
	public GameObject pooledObject;	// instance of note to show in game, should have NoteScript component attached
	public int pooledAmount = 10;	// initial instances/pool size
	public bool willGrow = true;	// can grow bigger then initial size or not
	
	private List<GameObject> pooledObjects;
	private int i1;
	private NoteScript nScript;
	private GameObject goNote;
	
	// Use this for initialization
	void Start () {
		pooledObjects = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++) {
			GameObject obj = (GameObject)Instantiate(pooledObject);
			obj.transform.parent = transform;
			obj.SetActive(false);
			obj.GetComponent<NoteScript>().Init();	// init all cached objects
			pooledObjects.Add(obj);
		}
	}
	
	//  dimiss all active notes
	private void DismissActive()
	{
		i1 = 0;
		while(i1<pooledObjects.Count)
		{
			if(pooledObjects[i1].activeSelf) {
				pooledObjects[i1].GetComponent<NoteScript>().Dismiss();
			}
			i1++;
		}
	}
	
	// locate pooled Note that is not used, can return null
	public GameObject GetPooledObject() {
		i1 = 0;
		while(i1<pooledObjects.Count)
		{
			if(pooledObjects[i1].activeSelf==false) 
			{
				return pooledObjects[i1];
			}
			i1++;
		}
	
		if(willGrow) {
			GameObject obj = (GameObject)Instantiate(pooledObject);
			obj.transform.parent = transform;
			obj.GetComponent<NoteScript>().Init();	// init all cached objects
			pooledObjects.Add(obj);
			return obj;
		}
		return null;
	}
	
	// Show note on complete free note, first dismiss all active ones
	public void ShowNote(string text)
	{
		DismissActive();
		goNote = GetPooledObject();
		if(goNote != null)
		{
			nScript = goNote.GetComponent<NoteScript>();
			if(nScript != null)
			{
				nScript.SetText(text);
			}
			goNote.SetActive(true);
		}
	}
}
