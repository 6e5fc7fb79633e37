/*
 * Drives a collapsible settings panel. SettingsBtn flips bSettingsActive and passes it to the
 * dialog's Animator "Active" bool. SetButtons shows the sound and music buttons only while the
 * panel is open, and shows each disable overlay when its setting is off.
 */
using UnityEngine;

public class SettingsGUIScript : MonoBehaviour {
	public GameObject goAudioBtn;
	public GameObject goMusicBtn;
	public GameObject goAudioDisable;
	public GameObject goMusicDisable;

	private GameObject goSettingsDialog;
	private Animator goSettingsGUIAnim;
	private bool bSettingsActive;
	
	private void Awake()
	{
		// Awake replaces any goAudioBtn and goMusicBtn set in the inspector with children found by
		// name.
		goSettingsDialog = transform.FindChild("SettingsDialog").gameObject;
		if (goSettingsDialog != null)
		{
			goSettingsGUIAnim = goSettingsDialog.GetComponent<Animator>();
			goAudioBtn = goSettingsDialog.transform.FindChild("AudioBtn").gameObject;
			goMusicBtn = goSettingsDialog.transform.FindChild("MusicButton").gameObject;
		}
		SetButtons();
	}
	
	private void Start()
	{
		if (goSettingsGUIAnim != null)
		{
		}

	}
	
	private void Update()
	{
	}
	
	private void SetButtons()
	{
		if (bSettingsActive)
		{
			goAudioBtn.SetActive(true);
			goMusicBtn.SetActive(true);
		}
		else
		{
			goAudioBtn.SetActive(false);
			goMusicBtn.SetActive(false);
		}
		
		if (GameManager.Instance.gamePrefs.Settings.AudioOn)
		{
			goAudioDisable.SetActive(false);
		}
		else
		{
			goAudioDisable.SetActive(true);
		}
		
		if (GameManager.Instance.gamePrefs.Settings.MusicOn)
		{
			goMusicDisable.SetActive(false);
		}
		else
		{
			goMusicDisable.SetActive(true);
		}
		
	}
	
	private void OnButtonPressed(string name) 
	{    
		switch (name)
		{
		case "SettingsBtn":
			goSettingsDialog.SetActive(true);
			if (goSettingsGUIAnim != null)
			{
				// The open state flips only when an Animator exists. Without one, the buttons stay
				// hidden.
				bSettingsActive = !bSettingsActive;
				goSettingsGUIAnim.SetBool("Active", bSettingsActive);				
			}
			SetButtons();
			break;
		case "AudioBtn":
			GameManager.Instance.gamePrefs.Settings.ToggleAudio();
			SetButtons();
			break;
		case "MusicsBtn":
			GameManager.Instance.ToggleMusic();
			SetButtons();
			break;
		}
	}
}
