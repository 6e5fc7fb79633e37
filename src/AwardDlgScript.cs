/*
 * Shows a reward dialog whose text and picture depend on index. Callers must set index before the
 * object is enabled, because OnEnable reads it. On enable the dialog is moved to the camera's
 * height, filled in, given sorting layers and handed to the shared dialog setup. ExitButton closes
 * it through DlgOut.
 */
using UnityEngine;

public class AwardDlgScript : DlgCommon 
{
	public GameObject goInfoText;
	public GameObject goSprite;
	public Sprite[] goAwardSprite;

	public int index = 0;

	void OnEnable() 
	{
		Vector3 pos = transform.position;
		
		// Only y is taken from the camera, so the dialog keeps its own x and z.
		pos.y = Camera.main.transform.position.y;
		transform.position = pos;		
		UpdateLabels();
		SetSortingLayers();
		
		CommonOnEnable();
	}
	void UpdateLabels()
	{
		switch (index) {
			case 1:
				goInfoText.GetComponent<TextMesh>().text = "You have received Jungle Pass.\nRoad to Ruskon Jungle is now open.";
				break;
			case 2:
				goInfoText.GetComponent<TextMesh>().text = "You have received Desert Pass.\nRoad to Nallikari Desert is now open.";
				break;

			case 3:
				goInfoText.GetComponent<TextMesh>().text = "Coin Magnet Booster is now unlocked!\nThe Coin Magnet booster automatically\ncollects the player's nearby coins.";
				break;

			case 4:
				goInfoText.GetComponent<TextMesh>().text = 
					"Block Freeze Booster is now unlocked!\nThe Block Freeze booster freezes\nbreaking blocks and blocks do not break\nanymore.";
				break;
			
			case 5:
				goInfoText.GetComponent<TextMesh>().text = 
					"Shield Booster is now unlocked!\nThe Shield booster protects against\nknockouts caused by bad bones,\nmonkeys, death fish etc...";
				break;

			case 6:
				goInfoText.GetComponent<TextMesh>().text = 
					"Food Magnet Booster is now unlocked!\nThe Food Magnet booster automatically\ncollect the player's nearby foods.";
				break;
		}
		// An index outside 1 to 6 leaves the text as it was, but the sprite is still read at index
		// - 1; index 3 uses element 2.
		goSprite.GetComponent<SpriteRenderer>().sprite = goAwardSprite[index - 1];

	}
	void OnButtonPressed(string name)
	{
		switch (name)
		{
		case "ExitButton" :
			DlgOut();
			break;
		}
	}
}
