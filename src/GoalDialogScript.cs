/*
 * Tracks a level's collection goals and draws them in a dialog. Slots 0 to 3 of goObjects and the
 * count arrays stand for the objects named Bone1, Steak2, Bowl and Steak1, while Coin1 feeds a
 * separate coin counter. Reset clears the counts, AddTarget raises a slot's target for each goal
 * object, and SetupGoalDialog lays out only the slots with targets and draws their digits.
 * SetupGoalDialog must therefore follow the AddTarget calls. During play OnCollected increments
 * counts and redraws them, and IsGoalsReached compares every slot. Each count is drawn with two
 * digit sprites and capped at 99.
 */
using UnityEngine;

public class GoalDialogScript : MonoBehaviour
{
	public Vector3[] objPos;

	public GameObject[] goObjects;
	public GameObject goCoins;

	public Sprite[] numbers;

	public GameObject goDoubleCoinSprite;

	private float targetTime1;
	private float targetTime2;
	private float targetTime3;

	private int Goal1Target = 5;
	private int Goal2Target = 5;
	private int Goal3Target = 5;
	
	public int[] targetCounts;
	public int[] collectedCounts;
	public int collectedCoins;

	private int num10;
	private int num1;

	public SpriteRenderer[] srCollectedDigit1;
	public SpriteRenderer[] srCollectedDigit2;
	public SpriteRenderer[] srTargetDigit1;
	public SpriteRenderer[] srTargetDigit2;
	public SpriteRenderer srCollectedCoins1;
	public SpriteRenderer srCollectedCoins2;

	public Transform coinD1;
	public Transform coinD2;
	private Vector3 coinPos;
	private bool coinsTen;
	private bool doubleCoins;

	void Awake()
	{
		// Every array is sized from goObjects, which therefore needs at least four entries for the
		// fixed indices 0 to 3 used throughout.
		targetCounts = new int[goObjects.Length];
		collectedCounts = new int[goObjects.Length];

		srCollectedDigit1 = new SpriteRenderer[goObjects.Length];
		srCollectedDigit2 = new SpriteRenderer[goObjects.Length];
		srTargetDigit1 = new SpriteRenderer[goObjects.Length];
		srTargetDigit2 = new SpriteRenderer[goObjects.Length];
		for (int i=0; i<goObjects.Length; i++)
		{
			Transform tr = goObjects[i].transform.FindChild("Digits");
			// A slot without a Digits child keeps null renderers, and drawing its counts later
			// would then throw.
			if (tr != null)
			{
				srCollectedDigit1[i] = tr.FindChild("c1").GetComponent<SpriteRenderer>();
				srCollectedDigit2[i] = tr.FindChild("c2").GetComponent<SpriteRenderer>();
				srTargetDigit1[i] = tr.FindChild("t1").GetComponent<SpriteRenderer>();
				srTargetDigit2[i] = tr.FindChild("t2").GetComponent<SpriteRenderer>();
			}
		}

		srCollectedCoins1 = coinD1.GetComponent<SpriteRenderer>();
		srCollectedCoins2 = coinD2.GetComponent<SpriteRenderer>();

		// Reset needs the arrays and coinD2 assigned above.
		Reset();
	}

	public void AddTarget(GameObject go)
	{
		if (go == null)
		{
			return;
		}

		// Any other name, including Coin1, adds no target.
		switch (go.name)
		{
		case "Bone1":
			targetCounts[0]++;
			break;

		case "Steak2":
			targetCounts[1]++;
			break;

		case "Bowl":
			targetCounts[2]++;
			break;

		case "Steak1":
			targetCounts[3]++;
			break;
		}
	}

	private void SetTargetNumbers(SpriteRenderer g1, SpriteRenderer g2, int num)
	{
		// g1 holds the single digit or the tens, and g2 holds the ones and is hidden below 10. So
		// 7 shows just 7, 37 shows 3 then 7, and 100 or more shows 99.
		if (num < 10)
		{
			g2.gameObject.SetActive(false);
			g1.sprite = numbers[num];
		}
		else if (num < 100)
		{
			num10 = num / 10;
			num1 = num - num10*10;
			g2.gameObject.SetActive(true);
			g1.sprite = numbers[num10];
			g2.sprite = numbers[num1];
		}
		else
		{
			g2.gameObject.SetActive(true);
			g1.sprite = numbers[9];
			g2.sprite = numbers[9];
		}
	}

	private void SetCurrentNumbers(SpriteRenderer g1, SpriteRenderer g2, int num)
	{
		// This is the reverse layout of SetTargetNumbers: a single digit goes into g2 and g1 is
		// hidden, so counts line up on the right. For example, 7 shows only g2, and 12 shows 1 in
		// g1 and 2 in g2.
		if (num < 10)
		{
			g1.gameObject.SetActive(false);
			g2.sprite = numbers[num];
		}
		else if (num < 100)
		{
			num10 = num / 10;
			num1 = num - num10*10;
			g1.gameObject.SetActive(true);
			g1.sprite = numbers[num10];
			g2.sprite = numbers[num1];
		}
		else
		{
			g1.gameObject.SetActive(true);
			g1.sprite = numbers[9];
			g2.sprite = numbers[9];
		}
	}

	public void OnCollected(string name)
	{
		switch (name)
		{
		case "Coin1":
			collectedCoins++;
			// With double coins, each pickup adds two, so a count of 9 jumps to 11 and skips 10.
			if (doubleCoins)
			{
				collectedCoins++;
			}

			// The first time the count exceeds 9, the ones digit shifts to x 0.08 to make room for
			// the tens; Reset moves it back to 0.
			if (!coinsTen && collectedCoins > 9)
			{
				coinsTen = true;
				coinPos = coinD2.localPosition;
				coinPos.x = 0.08f;
				coinD2.localPosition = coinPos;
			}
			SetCurrentNumbers(srCollectedCoins1, srCollectedCoins2, collectedCoins);
			break;
		
		case "Bone1":
			collectedCounts[0]++;
			SetCurrentNumbers(srCollectedDigit1[0], srCollectedDigit2[0], collectedCounts[0]);
			break;
			
		case "Steak2":
			collectedCounts[1]++;
			SetCurrentNumbers(srCollectedDigit1[1], srCollectedDigit2[1], collectedCounts[1]);
			break;
			
		case "Bowl":
			collectedCounts[2]++;
			SetCurrentNumbers(srCollectedDigit1[2], srCollectedDigit2[2], collectedCounts[2]);
			break;
			
		case "Steak1":
			collectedCounts[3]++;
			SetCurrentNumbers(srCollectedDigit1[3], srCollectedDigit2[3], collectedCounts[3]);
			break;
		}
	}

	public void SetTargetTimes(float ttime1, float ttime2, float ttime3)
	{
		targetTime1 = ttime1;
		targetTime2 = ttime2;
		targetTime3 = ttime3;
	}
	
	public void SetTargets(int orange, int apple, int banana, float ttime1, float ttime2, float ttime3)
	{
		targetTime1 = ttime1;
		targetTime2 = ttime2;
		targetTime3 = ttime3;
	}

	public int GetTargetCount()
	{
		// Adds three fields that stay at 5, so this returns 15 regardless of targetCounts.
		return Goal1Target + Goal2Target + Goal3Target;
	}

	public float GetTargetTime1()
	{
		return targetTime1;
	}

	public float GetTargetTime2()
	{
		return targetTime2;
	}

	public float GetTargetTime3()
	{
		return targetTime3;
	}

	public void Reset()
	{
		// doubleCoins is not cleared here; only SetupGoalDialog sets it.
		for (int i=0; i<goObjects.Length; i++)
		{
			targetCounts[i] = 0;
			collectedCounts[i] = 0;
		}

		collectedCoins = 0;
		coinsTen = false;
		coinPos = coinD2.localPosition;
		coinPos.x = 0f;
		coinD2.localPosition = coinPos;

		flagCollected = false;
	}

	public void SetupGoalDialog()
	{
		int count=0;
		for (int i=0; i<goObjects.Length; i++)
		{
			// Slots with a target are packed in order into objPos, and the coin counter takes the
			// next entry. So objPos needs one more entry than the number of active slots: targets
			// in slots 0 and 2 use objPos[0] and objPos[1], and the coins use objPos[2].
			if (targetCounts[i] > 0)
			{
				goObjects[i].transform.localPosition = objPos[count];
				SetCurrentNumbers(srCollectedDigit1[i], srCollectedDigit2[i], collectedCounts[i]);
				SetTargetNumbers(srTargetDigit1[i], srTargetDigit2[i], targetCounts[i]);
				goObjects[i].SetActive(true);
				count++;
			}
			else
			{
				goObjects[i].SetActive(false);
			}
		}

		goCoins.transform.localPosition = objPos[count];

		// The double-coin setting is read once here and cached for OnCollected.
		if (GameManager.Instance.gamePrefs.Player.DoubleCoins)
		{
			goDoubleCoinSprite.SetActive(true);
			doubleCoins = true;
		}
		else
		{
			goDoubleCoinSprite.SetActive(false);
			doubleCoins = false;
		}

		SetCurrentNumbers(srCollectedCoins1, srCollectedCoins2, collectedCoins);
	}
	
	// checks if ALL of the goals are filled up
	public bool IsGoalsReached()
	{
		// A slot with a target of zero always passes, so with no targets this returns true.
		for (int i=0; i<goObjects.Length; i++)
		{
			if (collectedCounts[i] < targetCounts[i])
			{
				return false;
			}
		}
		
		return true;
	}
	
	public int GetCollectedCoins()
	{
		return collectedCoins;
	}
	
	public int GetResourcesCollected()
	{
		int num = 0;
		for (int i=0; i<goObjects.Length; i++)
		{
			num += collectedCounts[i];
		}
		return num;
	}

	private Vector3 tmpPos;
	public Vector3 GetPosition(string name)
	{
		// Only x depends on the slot, found by adding that slot's local x. Unknown names keep the
		// dialog's own x, and y and z are always overwritten.
		tmpPos = transform.position;

		switch (name)
		{
		case "Coin1":
			tmpPos.x += goCoins.transform.localPosition.x;
			break;

		case "Bone1":
			tmpPos.x += goObjects[0].transform.localPosition.x;
			break;

		case "Steak2":
			tmpPos.x += goObjects[1].transform.localPosition.x;
			break;

		case "Bowl":
			tmpPos.x += goObjects[2].transform.localPosition.x;
			break;

		case "Steak1":
			tmpPos.x += goObjects[3].transform.localPosition.x;
			break;
		}
		tmpPos.z = 10f;
		tmpPos.y = 4.66f;
		
		return tmpPos;
	}

	public int GetTargetsCount()
	{
		int ct=0;
		for (int i=0; i<goObjects.Length; i++)
		{
			if (targetCounts[i] > 0)
			{
				ct++;
			}
		}
		return ct;
	}

	public bool IsTarget(string name)
	{
		// Coin1 and unknown names fall through and return false.
		switch (name)
		{
		case "Bone1":
			if (targetCounts[0] > 0) {
				return true;
			}
			else {
				return false;
			}

		case "Steak2":
			if (targetCounts[1] > 0) {
				return true;
			}
			else {
				return false;
			}

		case "Bowl":
			if (targetCounts[2] > 0) {
				return true;
			}
			else {
				return false;
			}

		case "Steak1":
			if (targetCounts[3] > 0) {
				return true;
			}
			else {
				return false;
			}
		}

		return false;
	}
	
	public string GetCollectString(string name)
	{
		string str = string.Empty;
		switch (name)
		{
		case "Bone1":
			// Produces text such as "x 3"; names not listed give an empty string.
			str = "x " + targetCounts[0].ToString();
			break;

		case "Steak2":
			str = "x " + targetCounts[1].ToString();
			break;

		case "Bowl":
			str = "x " + targetCounts[2].ToString();
			break;

		case "Steak1":
			str = "x " + targetCounts[3].ToString();
			break;
		}
		return str;
	}

	public string GetResultString(string name)
	{
		string result = string.Empty;
		switch (name)
		{
		case "Bone1":
			// Produces text such as "2/5"; names not listed give an empty string.
			result = collectedCounts[0].ToString() + "/" + targetCounts[0].ToString();
			break;

		case "Steak2":
			result = collectedCounts[1].ToString() + "/" + targetCounts[1].ToString();
			break;

		case "Bowl":
			result = collectedCounts[2].ToString() + "/" + targetCounts[2].ToString();
			break;

		case "Steak1":
			result = collectedCounts[3].ToString() + "/" + targetCounts[3].ToString();
			break;
		}
		return result;
	}

	/// <summary>
	/// Set by SetFlagCollected and cleared only by Reset.
	/// </summary>
	private bool flagCollected;
	public void SetFlagCollected()
	{
		flagCollected = true;
	}

	public bool IsFlagCollected()
	{
		return flagCollected;
	}
}
