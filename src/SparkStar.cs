/*
 * Makes a star twinkle. With playOnAwake set, the animator simply runs. Otherwise the animator is
 * switched off and switched back on after a random delay between refreshTimeMin and
 * refreshTimeMax.
 */
using UnityEngine;

public class SparkStar : MonoBehaviour
{
	public float refreshTimeMin = 0.5f;
	public float refreshTimeMax = 2.5f;
	public bool playOnAwake;
	private Animator anim;

	// Use this for initialization
	void Start ()
	{
		anim = GetComponent<Animator>();
		if (playOnAwake) {
			anim.enabled = true;
		} else {
			NewLocation();
		}
	}

	void OnEnable() {
		// OnEnable runs before Start on the first activation, while anim is still unset, so Start
		// handles that case.
		if (anim == null)
			return;
		
		if (playOnAwake) {
			anim.enabled = true;
		} else {
			NewLocation();
		}
	}
	
	void OnDisable() {
		CancelInvoke();
	}
	
	void NewLocation() {
		anim.enabled = false;
		Invoke("ActivateStar", Random.Range(refreshTimeMin, refreshTimeMax));
	}
	
	void ActivateStar() {
		anim.enabled = true;
	}
}
