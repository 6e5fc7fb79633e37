/*
 * Shows a non-negative integer with a fixed set of digit objects assigned in the inspector. Awake
 * hides them, caches their SpriteRenderers and renders the starting value. SetValue counts the
 * digits, lets ActivateDigits show or hide objects and re-place them by alignment, then picks each
 * digit's sprite from spriteNums.
 */
using UnityEngine;

public class DigitsScript : MonoBehaviour {
	
	public bool alignRight = true;
	public bool alignLeft;
	public bool alignCenter;
	
	
	public int value;
	public float fontWidth;
	public GameObject[] goDigits;
	public Sprite[] spriteNums;
	
	private int len;
	private int currentLength;
	private int i1;
	private int i2;
	private int i3;
	private int maxDigitsLen;
	private int num;
	private int num1;
	private int num10;
	private int currentValue;
	private float exp;
	private SpriteRenderer[] numSprites;
	
	private float centerPos;
	private Vector3 v3;
	
	void Awake () {
		v3 = new Vector3(0f, 0f, 0f);

		// Gives every digit an initial spacing of fontWidth starting at x 0; UpdatePositions sets
		// the positions again once a value is shown.
		foreach (GameObject go in goDigits) {
			go.SetActive(false);
			go.transform.localPosition = v3;
			v3.x += fontWidth;
		}
			
		maxDigitsLen = goDigits.Length;
		numSprites = new SpriteRenderer[maxDigitsLen];
		for (i1 = 0; i1 < maxDigitsLen; i1++) {
			numSprites[i1] = goDigits[i1].GetComponent<SpriteRenderer>();
		} 

		currentLength = 0;
		// The -1 makes sure the call below draws, because SetValue never accepts a negative value.
		currentValue = -1;
		
		SetValue(value);
	}
	
	int CalcLength(int val) {
		if (val < 10) {
			return 1;
		} else if (val < 100) {
			return 2;
		} else if (val < 1000) {
			return 3;
		} else if (val < 10000) {
			return 4;
		} else if (val < 100000) {
			return 5;
		} else if (val < 1000000) {
			return 6;
		} else if (val < 10000000) {
			return 7;
		} else if (val < 100000000) {
			return 8;
		} else if (val < 1000000000) {
			return 9;
		} else {
			return 10;
		}
	}
	
	void ActivateDigits(int length) {
		if (length > currentLength) {
			// activate
			for (i1 = currentLength; i1 < length && i1 < maxDigitsLen; i1++) {
				if (!goDigits[i1].activeSelf) {
					goDigits[i1].SetActive(true);
				}
			}
		} else {
			for (i1 = currentLength; i1 > length && i1 >= 0; i1--) {
				if (goDigits[i1-1].activeSelf) {
					goDigits[i1-1].SetActive(false);
				}
			}
		}
		currentLength = length;
		
		UpdatePositions();
	}
	
	void UpdatePositions() {
		// set halign
		if (alignRight) {
			v3.x = 0f;
		} else if (alignLeft) {
			// shift to be positioned on left of the prefab
			v3.x = (currentLength-1) * fontWidth * -1f;
		} else {
			centerPos = (currentLength - 1) * fontWidth / 2f;
			v3.x = -centerPos;
		}
		
		// set positions
		for (i3 = 0; i3 < currentLength; i3++) {
			goDigits[i3].transform.localPosition = v3;
			v3.x += fontWidth;
		}
	}
	
	public void SetValue(int val) {
		if (val < 0) {
			return;
		}
		
		if (val != currentValue) {
			len = CalcLength(val);
			
			if (len != currentLength) {
				ActivateDigits(len);
			}
			
			num = val;
			// Example 47: exp 10 gives 4 and leaves 7, exp 1 gives 7. numSprites[0] shows 4 and
			// numSprites[1] shows 7.
			for (i2 = len; i2 > 0; i2--) {
				exp = Mathf.Pow(10f, i2 - 1);
				if (exp > 0) {
					num10 = num / (int)exp;
					
					numSprites[len-i2].sprite = spriteNums[num10];
					
					num -= num10 * (int)exp;
				}
			}
			
			currentValue = val;
		}
	}
}
