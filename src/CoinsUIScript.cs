/*
 * Keeps a coin count label current. References are cached in Awake, and OnEnable sets the label's
 * sorting layer and order and writes the player's coins.
 */
using UnityEngine;

public class CoinsUIScript : MonoBehaviour 
{
	GameObject goCoinsText;
	public GameSortingLayers sortingLayer;
	public int sortingOrder = 5;
	private MeshRenderer mrCoinsText;
	private TextMesh tmCoinsText;
	private PlayerData player;

	void Awake()
	{
		goCoinsText = transform.FindChild("CoinsText").gameObject;
		mrCoinsText = goCoinsText.GetComponent<MeshRenderer> ();
		tmCoinsText = goCoinsText.GetComponent<TextMesh>();
		// The player object is fetched once here, so GameManager must exist before this Awake
		// runs.
		player = GameManager.Instance.gamePrefs.Player;
	}

	void OnEnable()
	{
		mrCoinsText.sortingLayerID = (int)sortingLayer;
		mrCoinsText.sortingOrder = sortingOrder;
		tmCoinsText.text = player.Coins.ToString();
	}


	public void UpdateCoins()
	{
		tmCoinsText.text = player.Coins.ToString();
	}

	void OnCoinsUpdated()
	{
		UpdateCoins();
	}
}
