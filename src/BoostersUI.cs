/*
 * Lays out the four booster icons, showing only those GameManager reports as on and packing them
 * left to right.
 */
using UnityEngine;

public class BoostersUI : MonoBehaviour 
{
	public GameObject[] goBoosters;

	Vector3 pos;
	public float xDelta = 0.44f;


	public void UpdateBoostersUI () 
	{
		int index = 0;

		index = SetBooster (goBoosters[0], GameManager.Instance.Booster1, index);
		index = SetBooster (goBoosters[1], GameManager.Instance.Booster2, index);
		index = SetBooster (goBoosters[2], GameManager.Instance.Booster3, index);
		index = SetBooster (goBoosters[3], GameManager.Instance.Booster4, index);
	}

	/// <summary>
	/// Returns the next free slot. For example, with only Booster2 and Booster4 on, they land at x
	/// 0 and 0.44.
	/// </summary>
	int SetBooster(GameObject go, bool status, int index)
	{
		if(status)
		{
			go.SetActive(true);
			pos = go.transform.localPosition;
			pos.x = index * xDelta;
			go.transform.localPosition = pos;
			index++;
		}else
		{
			go.SetActive(false);
		}
		return index;
		
	}
}
