/*
 * Drifts a bonus effect in a random direction after StartPlay. Awake hides the parent at load, and
 * DisableGameObject hides the parent again at the end of the frame through a coroutine.
 */
using UnityEngine;
using System.Collections;

public class JMBonusScript : MonoBehaviour
{
	public GameObject parent;
	private Vector3 v3;
	public Animator anim;

	void Awake()
	{
		anim = GetComponent<Animator>();
		if (transform.parent)
			transform.parent.gameObject.SetActive(false);
	}

	void Update()
	{
		transform.Translate(v3 * Time.deltaTime);
	}
	
	public void StartPlay()
	{
		transform.localPosition	= Vector3.zero;
		// The integer overload of Random.Range excludes the upper bound, so each axis is −1, 0 or
		// 1. That gives nine directions, including standing still.
		v3.x	= Random.Range(-1, 2);
		v3.y	= Random.Range(-1, 2);
		v3.z	= 0.0f;
		gameObject.SetActive(true);
	}

	void DisableGameObject()
	{
		StartCoroutine("Delay");
	}

	IEnumerator Delay()
	{
		yield return new WaitForEndOfFrame();
		if (parent != null)
		{
			parent.SetActive(false);
		}
	}
}
