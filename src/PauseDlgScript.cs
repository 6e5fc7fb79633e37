/*
 * Pause dialog that stays in front of the main camera, shows the current level and the sound and
 * music toggles, and forwards replay, map and resume events to goMessageReceiver through
 * SendMessage. Closing uses a DialogSlide slide-out when one is attached. OnSlidingOutEnd then
 * sends "PauseResumed" to the receiver.
 */
using UnityEngine;

public class PauseDlgScript : DlgCommon
{
	public GameObject goMessageReceiver;
	public GameObject goLevelText;

	public GameObject goAudioDisable;
	public GameObject goMusicsDisable;
	public GameObject goAudioText;
	public GameObject goMusicsText;

	private Renderer[] rends;
	private Vector3 pos;

	private void Awake()
	{
		SetSortingLayers();
	}

	private void OnEnable()
	{
		pos = Camera.main.transform.position;
		// Places the dialog 4 units along z from the camera, at the camera's x and y.
		pos.z += 4f;
		transform.position = pos;

		goLevelText.GetComponent<TextMesh>().text = "LEVEL "+GameManager.Instance.currentLevel.ToString();
		UpdateButtons();

		DialogSlide slide = gameObject.GetComponent<DialogSlide>();
		if (slide != null)
		{
			slide.SlideIn();
		}
	}

	private void Update()
	{
		pos = Camera.main.transform.position;
		// Only y is compared, so the dialog repositions itself whenever the camera moves
		// vertically.
		if (transform.position.y != pos.y)
		{
			pos.z += 4f;
			transform.position = pos;
		}
	}

	private void OnButtonPressed(string name) 
	{   
		switch (name)
		{
		case "BtnAudio":
			GameManager.Instance.gamePrefs.Settings.ToggleAudio();
			UpdateButtons();
			break;
		case "BtnMusics":
			GameManager.Instance.ToggleMusic();
			UpdateButtons();
			break;
			
		case "ExitButton":
			DialogOut();
			break;
		case "ResumeButton":
			DialogOut();
			break;
		case "ReplayButton":
			if (goMessageReceiver != null)
			{
				// Replay hides the dialog at once instead of calling DialogOut, so this path does
				// not call OnSlidingOutEnd itself.
				gameObject.SetActive(false);
				goMessageReceiver.SendMessage("OnButtonPressed", "ReplayLevelBtn");
			}
			break;
		case "MapButton":
			if (goMessageReceiver != null)
			{
				gameObject.SetActive(false);
				goMessageReceiver.SendMessage("OnButtonPressed", "MapBtn");
			}
			break;			
		}

	}

	private void OnSlidingOutEnd()
	{
		if (goMessageReceiver != null)
		{
			goMessageReceiver.SendMessage("OnButtonPressed", "PauseResumed");
		}
	}

	private void UpdateButtons()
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
			goMusicsDisable.SetActive(false);
			goMusicsText.GetComponent<TextMesh>().text = "Music On";
		}
		else
		{
			goMusicsDisable.SetActive(true);
			goMusicsText.GetComponent<TextMesh>().text = "Music Off";
		}
	}

	private void DialogOut()
	{
		DialogSlide slide = gameObject.GetComponent<DialogSlide>();
		if (slide != null)
		{
			slide.SlideOut();
		}
		else
		{
			// Without a DialogSlide, the receiver is told at once and the dialog is hidden.
			OnSlidingOutEnd();
			gameObject.SetActive(false);
		}
	}
}
