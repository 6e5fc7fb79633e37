/*
 * Help dialog: on enable it applies sorting and slides in, and ExitButton slides it out.
 */
using UnityEngine;

public class HelpDlgScript : DlgCommon {
	
	void OnEnable() {
		SetSortingLayers();
		CommonOnEnable();
	}
	
	void OnButtonPressed(string name) {
		switch(name) {
		case "ExitButton":
			DlgOut();
			break;
		}
	}
}
