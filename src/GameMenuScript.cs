/*
 * Pause menu driven by raw touch input: a single touch that begins and ends on the same collider
 * in layerMask counts as a press of that object, identified by its GameObject name. A held object
 * shrinks to pressScale. Opening the menu freezes time and shows the button group, and closing it
 * restores the time scale recorded in Start. The audio and music buttons toggle settings and show
 * an Off child while the setting is disabled.
 */
using UnityEngine;

public class GameMenuScript : MonoBehaviour {
	
	private Vector2 sp = new Vector2(0f, 0f);
	private Vector2 ep = new Vector2(0f, 0f);
	 
	public float pressScale = 0.98f;
	
	public GameObject goGUI;
	public GameObject goEnabled;
	public GameObject goPauseButton;
	
	public float timescale;
	
	public LayerMask layerMask;
		
	private bool buttonHit = false;
	 
	private Vector3 wp;
	private Vector3 wpE;
	private Collider2D hitS;
	private Collider2D hitE;
	 
	private Vector2 touchStartPos;
	private Vector2 touchEndPos;
	private Touch t;
	 
	private GameObject goS;
	private GameObject goE;
	 
	private Vector3 v3Down;
	private Vector3 v3Up;
	
	private GameObject goMusics;
	private GameObject goMusicsDisable;
	private GameObject goAudio;
	private GameObject goAudioDisable;
	
	private GameManager gm;
	
	private bool isActive;
	
	void Awake() {
		goMusics = goEnabled.transform.FindChild("BtnMusics").gameObject;
		goMusicsDisable = goMusics.transform.FindChild("Off").gameObject;
		goAudio = goEnabled.transform.FindChild ("BtnAudio").gameObject;
		goAudioDisable = goAudio.transform.FindChild("Off").gameObject;
		
		gm = GameManager.Instance;
	}
	 
	// Use this for initialization
	void Start () {
		isActive = false;
		
		// Captured once; closing the menu restores this value rather than 1.
		timescale = Time.timeScale;
		 
		goEnabled.SetActive(false);
		 
		// Z stays 1, so only the button's width and height shrink.
		v3Down = new Vector3(pressScale, pressScale, 1.0f);
		v3Up = new Vector3(1.0f, 1.0f, 1.0f);
	}
	
	private void UpdateButtons() {
		if(gm.gamePrefs.Settings.AudioOn) {
			goAudioDisable.SetActive(false);
		} else {
			goAudioDisable.SetActive(true);
		}
		
		if(gm.gamePrefs.Settings.MusicOn) {
			goMusicsDisable.SetActive(false);
		} else {
			goMusicsDisable.SetActive(true);
		}
	}
	
	private void OnEnable() {
		UpdateButtons();
	}
	 
	// Update is called once per frame
	void Update () {
			// Only a single touch is handled; with two or more fingers down, no phase is
			// processed.
			if(Input.touchCount == 1) {
				 t = Input.GetTouch(0);
			     if(t.phase == TouchPhase.Began) {
					 buttonHit = false;
						 
					 touchStartPos = t.position;
				     // The touch is mapped to world space and tested only against colliders in
				     // layerMask.
				     wp = Camera.main.ScreenToWorldPoint(touchStartPos);
				     sp.x = wp.x;
				     sp.y = wp.y;
				     hitS = Physics2D.OverlapPoint(sp, layerMask);
						 
				     if(hitS != null) {
				       goS = hitS.transform.gameObject;
					   
				       if(goS != null) {
					     buttonHit = true;
						 goS.transform.localScale = v3Down;
						 ButtonDown();
				       }
				     }
			     } else if(t.phase == TouchPhase.Ended && buttonHit) {
					 // Runs only for a release that follows a hit press; buttonHit is cleared so
					 // one press fires at most once.
					 buttonHit = false;
						 
					 touchEndPos = t.position;
				     wpE = Camera.main.ScreenToWorldPoint(touchEndPos);
				     ep.x = wpE.x;
				     ep.y = wpE.y;
				     hitE = Physics2D.OverlapPoint(ep, layerMask);
						 
				     if(hitE) {
				       goE = hitE.transform.gameObject;
					
				       if(goS != null) {
				         goS.transform.localScale = v3Up;
				       }
				  
				       // The press fires only if the touch is released over the object it started
				       // on; releasing elsewhere just restores the scale.
				       if(goS == goE && goS != null) {
				         OnButtonPressed(goS.gameObject.name);
					     goS = null;
				       }
				 
			         } else if(goS != null){
				       goS.transform.localScale = v3Up;
					   goS = null;
			        }
		       }
		    }
	}
	
	/// <summary>
	/// Pausing sets the time scale to 0 and puts the pause button back at full size.
	/// </summary>
	public void ActivateDialog(bool state){
	  if(state){
	    isActive = true;
	    Time.timeScale = 0.0f;
		goEnabled.SetActive(true);
		goPauseButton.transform.localScale = Vector3.one;
	  }else{
	    isActive = false;
	    Time.timeScale = timescale;
	    goEnabled.SetActive(false);
	  }
	}
	
	void OnButtonPressed(string name) {
			switch(name) {
			case "BtnAudio":
				gm.gamePrefs.Settings.ToggleAudio();
				UpdateButtons();
				break;
			case "BtnMusics":
					gm.ToggleMusic();
				UpdateButtons();
				break;
			case "BtnReplay":
				ActivateDialog(false);
				// The menu is closed first so time runs again, then the request goes to goGUI;
				// DontRequireReceiver avoids an error if nothing handles it.
				goGUI.SendMessage("OnButtonPressed", "ReplayLevelBtn", SendMessageOptions.DontRequireReceiver);
				break;
			case "BtnMap":
				ActivateDialog(false);
				goGUI.SendMessage("OnButtonPressed", "MapBtn", SendMessageOptions.DontRequireReceiver);
				break;
			case "PauseBtn":
				
				if(!isActive){
				  ActivateDialog(true);
				}
				else{
				  ActivateDialog(false);
				}
				
				break;
			}
	}
	 
	void ButtonDown() {
		 
	}
}
