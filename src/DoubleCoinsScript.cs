/*
 * Runs the double-coins purchase dialog. Each time it is enabled, it moves itself 2 units in front
 * of the main camera and turns its animator on. If a "Shop" object with a ShopScript exists, it
 * shows that script's price text; otherwise it hides the price. Every button path plays the click
 * clip and the "DoubleCoinOut" animation. DialogOut later deactivates the object one frame after
 * it is called.
 */
using UnityEngine;
using System.Collections;

public class DoubleCoinsScript : MonoBehaviour
{
	public AudioClip aClip;
	public GameObject goPrice;
	private Vector3 pos;
	private Animator anim;
	private GameObject goShop = null;
	private ShopScript shopScript;

	void Awake() {
		anim = GetComponent<Animator>();
	}

	// Use this for initialization
	void OnEnable ()
	{
		pos = Camera.main.transform.position;
		pos.z += 2.0f;
		transform.position = pos;
		anim.enabled = true;
		// goShop is cached after the first successful Find, so later enables skip the scene
		// search.
		if (goShop == null)
			goShop = GameObject.Find ("Shop");

		if (goShop != null) {
			shopScript = goShop.GetComponent<ShopScript>();
			if (shopScript != null) {
				goPrice.GetComponent<TextMesh>().text = shopScript.priceDoubleCoins;
				goPrice.SetActive(true);
			}
			else {
				goPrice.SetActive(false);
			}
		}
		else {
			goPrice.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// Compensation for camera motion
		pos = Camera.main.transform.position;
		// The dialog is moved only when the camera's y has changed. Adding 2 to z keeps it in
		// front of the camera.
		if (transform.position.y != pos.y) {
			pos.z += 2.0f;
			transform.position = pos;
		}
	}

	void OnButtonPressed(string name) {
		switch(name) {
		case "ExitButton":
			CloseDialog();
			break;
		case "NotNowButton":
			CloseDialog();
			break;
		case "BuyButton":
			// The purchase is started and the dialog closes at once, without waiting for any
			// purchase result.
			OnePF.OpenIAB.purchaseProduct("hdj_doublecoins", string.Empty);
			CloseDialog();
			break;
		}
	}

	void CloseDialog() {
		AudioManager.Instance.PlayClip(aClip);
		anim.enabled = true;
		anim.Play("DoubleCoinOut");
	}

	void DisableAnimator() {
		anim.enabled = false;
	}

	void DialogIn() {
		AudioManager.Instance.PlayClip(aClip);
	}

	void DialogOut() {
		StartCoroutine("Delay");
	}

	/// <summary>
	/// Deactivation is postponed to the end of the current frame instead of happening inside the
	/// calling event.
	/// </summary>
	IEnumerator Delay() {
		yield return new WaitForEndOfFrame();
		gameObject.SetActive(false);
	}
}
