/*
 * Credits dialog that puts all its mesh renderers on one sorting layer and order, writes the
 * version label, slides in when enabled and slides out on its exit or back button.
 */
using UnityEngine;

public class CreditsDlg : MonoBehaviour {
	
	public GameSortingLayers gSortingLayer;
	public GameObject goVersionInfo;
	public int sortingOrder = 10;
	
	void Awake() {
		Renderer[] rs = gameObject.GetComponentsInChildren<MeshRenderer>();
		foreach(Renderer r in rs) {
			r.sortingLayerID = (int) gSortingLayer;
			r.sortingOrder = sortingOrder;
		}
		
		UpdateLabels();
	}
	
	void OnEnable() {
		DialogSlide ds = gameObject.GetComponent<DialogSlide>();
		if(ds != null) {
			ds.SlideIn();	
		}
	}
	
	void OnButtonPressed(string name) {
		switch(name) {
		case "ExitButton":
			DialogOut();
			break;
		case "BackButton":
			DialogOut();
			break;
		}
	}
	
	private void UpdateLabels() {
		goVersionInfo.GetComponent<TextMesh>().text = "Happy Dog Jump v1.1";
	}
	
	private void DialogOut() {
		DialogSlide ds = gameObject.GetComponent<DialogSlide>();
		// Without a DialogSlide component, the dialog is simply deactivated.
		if(ds != null) {
			ds.SlideOut();
		} else {
			gameObject.SetActive(false);
		}
	}
}
