/*
 * Base for dialogs: it sets the sorting of child mesh renderers, slides in and out through a
 * DialogSlide on the same object, and sends its own name to an optional receiver when disabled.
 */
using UnityEngine;

public class DlgCommon : MonoBehaviour {
	
	public GameSortingLayers sortingLayer;
	public GameObject goCloseMsgReceiver;
	public int sortingOrder = 10;
	
	void OnDisable() {
		if(goCloseMsgReceiver != null) {
			goCloseMsgReceiver.SendMessage("OnDlgClosed", gameObject.name);	
		}
	}
	
	public void SetSortingLayers() {
		Renderer[] rs = gameObject.GetComponentsInChildren<MeshRenderer>();
		foreach(Renderer r in rs) {
			r.sortingLayerID = (int) sortingLayer;
			r.sortingOrder = sortingOrder;
		}
	}
	
	public void CommonOnEnable() {
		GetComponent<DialogSlide>().SlideIn();	
	}
	
	public void DlgOut() {
		GetComponent<DialogSlide>().SlideOut ();	
	}
}
