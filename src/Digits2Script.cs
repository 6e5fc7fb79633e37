/*
 * Shows a non-negative integer as a row of digit sprites. Awake instantiates digitsCount hidden
 * copies of the digit prefab and renders the starting value. Update calls SetValue whenever value
 * changes. SetValue counts the digits and, if the count changed, lets ActivateDigits show, hide or
 * add digit objects, after which UpdatePositions lays them out. It then sets each digit's sprite
 * from spriteNums.
 */
using UnityEngine;
using System.Collections.Generic;

public class Digits2Script : MonoBehaviour {
	
	public int digitsCount = 2;
	public GameObject digit;
	/// <summary>
	/// When the value has more digits than there are objects, ActivateDigits instantiates the
	/// missing ones.
	/// </summary>
	public bool willGrow = true;
	public bool alignLeft;
	public bool alignCenter;
	public bool alignRight = true;
	
	public int value;
	public float fontWidth;

	public List<GameObject> digits;
	public List<SpriteRenderer> sRenderers;
	/// <summary>
	/// Indexed directly by the digit value, so it must hold the sprites for 0 to 9 in that order.
	/// </summary>
	public Sprite[] spriteNums;
	
	private int len;
	private int currentLength;
	private int i1;
	private int i2;
	private int i3;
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
		digits = new List<GameObject>();
		sRenderers = new List<SpriteRenderer>();
		
		for (i1 = 0; i1 < digitsCount; i1++) {
			AddDigit();
		}

		currentLength = 0;
		// The -1 makes sure the first SetValue draws, because SetValue never accepts a negative
		// value.
		currentValue = -1;
		
		SetValue(value);
	}
	
	void AddDigit() {
		GameObject tGo = (GameObject)GameObject.Instantiate(digit);
		tGo.transform.localPosition = Vector3.zero;
		tGo.transform.parent = this.transform;
		tGo.name = "D" + digits.Count.ToString();
		// Copies are named D0, D1 and so on, and stay hidden until ActivateDigits turns them on.
		tGo.SetActive(false);
		digits.Add(tGo);
		
		sRenderers.Add(tGo.GetComponent<SpriteRenderer>());
	}
	
	void Update () {
		if (value != currentValue) {
			SetValue(value);
		}
	}
	
	/// <summary>
	/// Returns the number of decimal digits. Zero counts as one digit, and int values have at most
	/// 10 digits.
	/// </summary>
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
			// add more digits
			if (length > digits.Count && willGrow) {
				for (i1 = digits.Count; i1 < length; i1++) {
					AddDigit();
				}
			}
			// activate
			for (i1 = currentLength; i1 < length && i1 < digits.Count; i1++) {
				if (!digits[i1].activeSelf) {
					digits[i1].SetActive(true);
				}
			}
		} else {
			// Digits are hidden from the highest index down. Example: going from 4 to 2 digits
			// hides digits[3] and then digits[2].
			for (i1 = currentLength; i1 > length && i1 >= 0; i1--) {
				if (digits[i1-1].activeSelf) {
					digits[i1-1].SetActive(false);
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
			digits[i3].transform.localPosition = v3;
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
			for (i2 = len; i2 > 0; i2--) {
				// The digits are taken from the highest place down. Example 305: exp 100 gives 3
				// and leaves 5, exp 10 gives 0, exp 1 gives 5. The sprites fill renderers 0, 1 and
				// 2.
				exp = Mathf.Pow(10f, i2 - 1);
				
				if (exp > 0) {
					num10 = num / (int)exp;
					
					sRenderers[len-i2].sprite = spriteNums[num10];
					
					num -= num10 * (int)exp;
				}
			}
			
			currentValue = val;
		}
	}
}
