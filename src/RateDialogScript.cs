/*
 * Runs the rate-the-app prompt, placed 4 units in front of the main camera, with a checkbox that
 * mirrors the player's DontRateAgain flag. Toggling the checkbox changes the flag immediately, but
 * the change is saved only when the dialog closes, and only if it was toggled. SureButton sets the
 * flag, saves, and opens the app's store page before closing.
 */
using UnityEngine;

public class RateDialogScript : MonoBehaviour
{
	public GameObject goCheckNotAgain;
	private bool bCheckBoxChanged;
	private Vector3 pos;
	// Use this for initialization
	void OnEnable ()
	{
		pos = Camera.main.transform.position;
		pos.z += 4.0f;
		transform.position = pos;
		// This is reset on every showing, so closing saves only toggles made during this showing.
		bCheckBoxChanged = false;

		if (GameManager.Instance.gamePrefs.Player.DontRateAgain())
			goCheckNotAgain.SetActive(true);
		else
			goCheckNotAgain.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Compensation for camera motion
		pos = Camera.main.transform.position;
		if (transform.position.y != pos.y) {
			pos.z += 4.0f;
			transform.position = pos;
		}
	}

	private void OnButtonPressed(string name) {
		switch (name) {
		case "ExitButton":
			CloseDialog();
			break;
		case "CheckBox":
			bCheckBoxChanged = true;
			if (GameManager.Instance.gamePrefs.Player.DontRateAgain()) {
				GameManager.Instance.gamePrefs.Player.SetDontRateAgain(false);
				goCheckNotAgain.SetActive(false);
			}
			else {
				GameManager.Instance.gamePrefs.Player.SetDontRateAgain(true);
				goCheckNotAgain.SetActive(true);
			}
			break;
		case "NotNowButton":
			CloseDialog();
			break;
		case "SureButton":
			GameManager.Instance.gamePrefs.Player.SetDontRateAgain(true);
			// Saved here because CloseDialog saves only when the checkbox was toggled.
			GameManager.Instance.Save();
			Application.OpenURL("market://details?id=com.ixdano.happydogjump");
			CloseDialog();
			break;
		}
	}

	private void CloseDialog() {
		if (bCheckBoxChanged)
			GameManager.Instance.Save();
		gameObject.SetActive(false);
	}
}
