/*
 * Settings dialog that toggles sound and music, opens credits, signs out and opens store pages.
 * Each time it is enabled it stacks the optional buttons in a column, records the sound and music
 * state so that closing saves only when either changed, and slides in. Update keeps the sign-out
 * button's visibility in step with the authentication state.
 */
using UnityEngine;

public class SettingsDlg : MonoBehaviour
{
	public GameObject goAudioDisable;
	public GameObject goMusicDisable;
	public GameObject goAudioText;
	public GameObject goMusicText;
	public GameObject goVersionInfo;


	public GameObject goCreditsDlg;

	public GameObject goRateBtn;
	public GameObject goMoreGames;

	/// <summary>
	/// Vertical step between stacked optional buttons; a negative value stacks them downward.
	/// </summary>
	public float btnYDelta = -1f;

	public GameObject goGPSignOut;
	
	public GameSortingLayers gSortingLayer;
	
	public int sortingOrder = 10;

	/// <summary>
	/// Sound and music state captured in OnEnable and compared in DialogOut.
	/// </summary>
	private bool wakeupAudio;
	private bool wakeupMusics;

	private int index;
	private bool authenticated;

	public AdsScript adsScript;

	private void Awake()
	{
		MeshRenderer[] rends = gameObject.GetComponentsInChildren<MeshRenderer>();
		foreach (MeshRenderer rend in rends)
		{
			rend.sortingLayerID = (int)gSortingLayer;
			rend.sortingOrder = sortingOrder;					
		}

		UpdateLabels();
	}

	private void OnEnable()
	{
		adsScript = GameObject.Find("Ads").GetComponent<AdsScript>();

		// ActivateButton places buttons at 2.8 + index * btnYDelta. With the default of -1, the
		// first shown button sits at -0.2, the next at -1.2, then -2.2. A hidden button takes no
		// slot, so the buttons after it move up.
		index = 3;
		SetButtons();

		DialogSlide slide = gameObject.GetComponent<DialogSlide>();
		if (slide != null)
		{
			slide.SlideIn();
		}

		wakeupAudio = GameManager.Instance.gamePrefs.Settings.AudioOn;
		wakeupMusics = GameManager.Instance.gamePrefs.Settings.MusicOn;

		if (GameManager.Instance.CanShowRateBtn())
		{
			ActivateButton(goRateBtn);
		}
		else
		{
			goRateBtn.SetActive(false);
		}
		ActivateButton(goMoreGames);

		if (GameManager.Instance.Authenticated)
		{
			ActivateButton(goGPSignOut);
		}
		else
		{
			goGPSignOut.SetActive(false);
		}
	}

	private void Update()
	{
		authenticated = GameManager.Instance.Authenticated;

		// True only when the button's visibility disagrees with the authentication state. The
		// branch then makes them match.
		if (authenticated && !goGPSignOut.activeSelf || !authenticated && goGPSignOut.activeSelf)
		{
			if (authenticated)
			{
				goGPSignOut.SetActive(true);
			}
			else
			{
				goGPSignOut.SetActive(false);
			}
			
		}
	}

	private void ActivateButton(GameObject go)
	{
		go.SetActive(true);
		Vector3 pos = go.transform.localPosition;
		// Sets only the local y; x and z stay as they are.
		pos.y = 2.8f + (index * btnYDelta);
		go.transform.localPosition = pos;
		index ++;
	}

	private void UpdateLabels()
	{
		goVersionInfo.GetComponent<TextMesh>().text = "Happy Dog Jump v1.1";
	}

	private void OnButtonPressed(string name) 
	{    
		switch (name)
		{
			case "BtnAudio":
			GameManager.Instance.gamePrefs.Settings.ToggleAudio();
			SetButtons();
			break;
			case "BtnMusics":
			GameManager.Instance.ToggleMusic();
			SetButtons();
			break;
			case "BtnCredits":
			goCreditsDlg.SetActive(true);
			break;
			case "ExitButton":
				DialogOut();
				break;
			case "BackButton":
				DialogOut();
				break;
			case "BtnGPSignOut":
				GameManager.Instance.SignOut();
				break;
			case "BtnRate":
				Application.OpenURL("market://details?id=com.ixdano.happydogjump");
				break;
			case "BtnMoreGames":
				Application.OpenURL("market://search?q=ixdano");
				break;
		}
	}

	private void DialogOut()
	{
		// Saves only if sound or music differs from its state when the dialog opened.
		if (wakeupAudio != GameManager.Instance.gamePrefs.Settings.AudioOn ||
		    wakeupMusics != GameManager.Instance.gamePrefs.Settings.MusicOn)
		{
			GameManager.Instance.Save();
		}

		DialogSlide slide = gameObject.GetComponent<DialogSlide>();
		if (slide != null)
		{
			slide.SlideOut();
		}
		else
		{
			gameObject.SetActive(false);
		}
	}

	private void SetButtons()
	{
		if (GameManager.Instance.gamePrefs.Settings.AudioOn)
		{
			goAudioDisable.SetActive(false);
			goAudioText.GetComponent<TextMesh>().text = "Sounds On";
		}
		else
		{
			goAudioDisable.SetActive(true);
			goAudioText.GetComponent<TextMesh>().text = "Sounds Off";
		}

		if (GameManager.Instance.gamePrefs.Settings.MusicOn)
		{
			goMusicDisable.SetActive(false);
			goMusicText.GetComponent<TextMesh>().text = "Music On";
		}
		else
		{
			goMusicDisable.SetActive(true);
			goMusicText.GetComponent<TextMesh>().text = "Music Off";
		}
	}
}
