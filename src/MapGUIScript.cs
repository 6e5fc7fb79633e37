/*
 * Drives the level map screen. Awake puts every child mesh renderer on the configured sorting
 * layer and order, caches the area score and pass-target text meshes, and reads the player's
 * highest unlocked level from GameManager. UpdatePath redraws the whole map from GameManager data:
 * area scores, star targets on the pass prompts, each level node's state, the path sprites, the
 * marker at the current level, and the vertical scroll of the path. It runs once in Start, again
 * whenever maxLevel no longer equals setLevel, and after the pass dialog closes. OnButtonPressed
 * and OnDlgClosed receive button or dialog names as strings.
 */
using UnityEngine;

public class MapGUIScript : MonoBehaviour
{

	public GameSortingLayers sortingLayer;
		
	public GameObject[] goLevels;
	public Transform trPath;
	public GameObject[] goPaths;
	public Sprite sLevelActive;
	public Sprite sLevelUnActive;
	public Sprite sPathActive;
	public Sprite sPathUnActive;
	public GameObject goMapTomato;

	public GameObject goLevelChangeDlg;

	public GameObject goJunglePass;
	public GameObject goDesertPass;

	public GameObject goCoinShopDlg;
	public GameObject goPassDlg;

	/// <summary>
	/// Shared loop counter, reused by both loops in UpdatePath.
	/// </summary>
	private int i1;

	private Vector3 pos;
	private GameManager gm;

	private TextMesh tmTuiranForestScore;
	private TextMesh tmRuskonJungleScore;
	private TextMesh tmNallikariDesertScore;
	private TextMesh tmJunglePassTarget;
	private TextMesh tmDesertPassTarget;

	public AdsScript adsScript;

	public int sortingOrder = 10;
	public int maxLevel = 1;
	/// <summary>
	/// The maxLevel value last drawn; Update compares the two to decide whether the map needs a
	/// redraw.
	/// </summary>
	private int setLevel = -1;

	private void Awake()
	{
		MeshRenderer[] rends = gameObject.GetComponentsInChildren<MeshRenderer>();
		foreach (MeshRenderer rend in rends)
		{
			// The GameSortingLayers value is cast straight to the sorting layer ID.
			rend.sortingLayerID = (int)sortingLayer;
			rend.sortingOrder = sortingOrder;					
		}
		
		// Children are found by exact name, so these strings must match the scene hierarchy.
		tmTuiranForestScore = trPath.FindChild("Tuiran Forest Score").GetComponent<TextMesh>();
		tmRuskonJungleScore = trPath.FindChild("Ruskon Jungle Score").GetComponent<TextMesh>();
		tmNallikariDesertScore = trPath.FindChild("Nallikari Desert Score").GetComponent<TextMesh>();

		tmJunglePassTarget = 
			goJunglePass.transform.FindChild("JunglePassDlg").FindChild("Target Text").GetComponent<TextMesh>();
		tmDesertPassTarget = 
			goDesertPass.transform.FindChild("DesertPassDlg").FindChild("Target Text").GetComponent<TextMesh>();

		gm = GameManager.Instance;
		
		// A value of -1 makes Unity use the platform's default frame rate.
		Application.targetFrameRate = -1;
		maxLevel = gm.gamePrefs.Player.MaxLevel;
		// Starting equal to maxLevel means Update does not redraw on its own before Start makes
		// the first draw.
		setLevel = maxLevel;
	}

	private void Start()
	{
		adsScript = GameObject.Find("Ads").GetComponent<AdsScript>();
		if (adsScript != null)
		{
			adsScript.ShowBanner();
		}

		UpdatePath();
	}
	
	private void Update()
	{
		// Because maxLevel is public, any change to it shows up on the next frame.
		if (setLevel != maxLevel)
		{
			setLevel = maxLevel;				
			UpdatePath();
		}
	}

	private void OnEscapePressed()
	{
		gm.Save();
		Application.LoadLevel("Home");
	}

	private void UpdatePassDlgs()
	{
		// The jungle pass prompt is hidden once the player is beyond level 10 or owns the pass;
		// the desert prompt below uses level 20.
		if (maxLevel > 10 || GameManager.Instance.gamePrefs.Player.JunglePass)
		{
			goJunglePass.SetActive(false);
		}
		else
		{
			goJunglePass.SetActive(true);
		}
		
		if (maxLevel > 20 || GameManager.Instance.gamePrefs.Player.DesertPass)
		{
			goDesertPass.SetActive(false);
		}
		else
		{
			goDesertPass.SetActive(true);
		}	
	}
	
	private void UpdatePath()
	{
		tmTuiranForestScore.text = gm.GetTuiranForestScoreString();
		tmRuskonJungleScore.text = gm.GetRuskonJungleScoreString();
		tmNallikariDesertScore.text = gm.GetNallikariDesertScoreString();

		int stars = gm.GetTuiranForestStars();
		// The jungle target counts forest stars only, while the desert target adds jungle stars to
		// the same running total. For example, 12 forest stars and 8 jungle stars show 12 on the
		// jungle target and 20 on the desert target.
		tmJunglePassTarget.text = stars.ToString() + "/" + GameConsts.Levels.JunglePassStars;

		stars += gm.GetRuskonJungleStars();
		tmDesertPassTarget.text = stars.ToString() + "/" + GameConsts.Levels.DesertPassStars;
		
		UpdatePassDlgs();
		
		
		// Node index i1 is level i1+1. With maxLevel 3, nodes 0 and 1 get state 2 with their
		// stars. Node 2, the start level, gets state 2 if it already has stars and state 1
		// otherwise. Nodes 3 and up get state 0.
		for (i1 = 0 ; i1 < goLevels.Length ; i1++)
		{
			if (i1 < maxLevel)
			{
				if (i1 == (gm.currentLevel-1))
				{
					// Only x and y are taken from the level node, so the marker keeps its own z.
					pos = goMapTomato.transform.position;
					pos.x = goLevels[i1].transform.position.x;
					pos.y = goLevels[i1].transform.position.y;
					goMapTomato.transform.position = pos;
				}
					
				if (i1 == (maxLevel-1)) // Defines Start Level
				{
				    int tStars = gm.gamePrefs.Player.GetLevelStars(i1+1);
					if (tStars > 0)
					{
						goLevels[i1].GetComponent<LvlPathScript>().SetState(2, tStars);						
					}
					else
					{
						goLevels[i1].GetComponent<LvlPathScript>().SetState(1, 0);						
					}
				}
				else
				{
					goLevels[i1].GetComponent<LvlPathScript>().SetState(2, gm.gamePrefs.Player.GetLevelStars(i1+1));
				}
					
			}
			else // Defines level after Max Level
			{
				goLevels[i1].GetComponent<LvlPathScript>().SetState(0, 0);				
			}
		}
		
		for (i1 = 0 ; i1 < goPaths.Length ; i1++)
		{
			// Only segments below maxLevel-1 are active, so maxLevel 3 activates segments 0 and 1.
			if (i1 < maxLevel-1)
			{
				goPaths[i1].GetComponent<SpriteRenderer>().sprite = sPathActive;
				
				// GetComponentsInChildren also returns the root renderer, so every sprite in an
				// active segment changes. An inactive segment only resets its root sprite.
				SpriteRenderer[] rends = goPaths[i1].GetComponentsInChildren<SpriteRenderer>();
				foreach (SpriteRenderer rend in rends)
				{
					rend.sprite = sPathActive;
				}
			}
			else
			{
				goPaths[i1].GetComponent<SpriteRenderer>().sprite = sPathUnActive;
				
			}
		}
		
		pos = trPath.position;
		// The path moves opposite to the marker's height and is capped at 1.22. For example, a
		// marker at y -3 gives 3, which is clamped to 1.22.
		pos.y = (goMapTomato.transform.position.y * -1);
		
		if (pos.y > 1.22f)
		{
			pos.y = 1.22f;
		}
		trPath.position = pos;
		
		
	}	
	
	private void OnButtonPressed(string name)
	{
		if (name.StartsWith("MapButton"))
		{
			int x;
			
			// Strips the 9-character "MapButton" prefix, so "MapButton7" selects level 7. A name
			// with a non-numeric suffix is ignored.
			if (!int.TryParse(name.Substring(9), out x))
			{
				return;
			}
			GameManager.Instance.currentLevel = x;
			
			// The loading dialog and the interstitial ad are triggered before the Game1 scene load
			// starts.
			goLevelChangeDlg.SetActive(true);

			if (adsScript != null)
			{
				adsScript.ShowTimedIntrestitial();
			}
			
			Application.LoadLevel("Game1");
			
			return;
		}
		
		switch (name)
		{
			case "BackButton":
				gm.Save();				
				Application.LoadLevel("Home");				
				break;
			case "PlayBtn":
				Application.LoadLevel("Map");
				break;
			case "PlusBtn":
				goCoinShopDlg.SetActive(true);
				break;
			case "DesertPassDlg":
				// passIndex is set before activation because PassDlgScript reads it in OnEnable.
				goPassDlg.GetComponent<PassDlgScript>().passIndex = 2;
				goPassDlg.SetActive(true);
				break;
			case "JunglePassDlg":
				goPassDlg.GetComponent<PassDlgScript>().passIndex = 1;
				goPassDlg.SetActive(true);
				break;
		}
	}

	private void OnDlgClosed(string name)
	{
		switch(name)
		{
			case "PassDlg":
				UpdatePassDlgs();
				// setLevel is not updated here, so if MaxLevel changed, Update redraws once more
				// on the next frame. UpdatePath also repeats UpdatePassDlgs using the new
				// maxLevel.
				maxLevel = gm.gamePrefs.Player.MaxLevel;
				UpdatePath();
				break;
		}
	}
}
