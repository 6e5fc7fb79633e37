/*
 * Runs the pre-level goals dialog. It shows the level number, an info line, earned stars, the best
 * score, the goals to collect and the objects to avoid, and lets the player pick up to four
 * boosters before play. OnEnable builds everything in a fixed order, because SetAvoidObjects sets
 * the two avoid flags that InitBoosters and SetBoosters read. Booster choices live in local
 * Booster*Selected fields: InitBoosters seeds them from GameManager, and they are written back,
 * with stock spent, only when Play is pressed. Exit saves and leaves for the map without
 * committing them.
 */
using UnityEngine;

public class LvlGoalsDlgScript : DlgCommon
{
    public GameObject goBoosterInfo;
    public GameObject[] goTargets;
    public GameObject goLevelText;
    public GameObject[] goInfoLines;
    public GameObject[] goAvoidObjects;
    public GameObject[] goStars;
    public GameObject goScoreText;
    public float waitTime = 3f;
    /// <summary>
    /// Each posXn table holds the slot x positions for a row of n icons; the goal row and the avoid
    /// row both use them.
    /// </summary>
    public float[] posX2;
    public float[] posX3;
    public float[] posX4;
    public float[] posX5;
    public GameObject[] goBoosters;
    public Sprite sBoosterSelected;
    public Sprite sBoosterUnSelected;
    public AdsScript adsScript;

    Vector3 pos;
    Renderer[] rends;
    Vector3 posTmp;
    GoalDialogScript goalScript;
    GameObject goTmp;
    /// <summary>
    /// Local selection state while the dialog is open. GameManager's booster flags change only when
    /// Play is pressed.
    /// </summary>
    bool Booster1Selected;
    bool Booster2Selected;
    bool Booster3Selected;
    bool Booster4Selected;
    /// <summary>
    /// True when the level asks the player to avoid avoid icon 4 or 6. It gates booster 2.
    /// </summary>
    bool avoidDirtBlock;
    /// <summary>
    /// True when the level asks the player to avoid avoid icon 1, 2, 3 or 5. It gates booster 3.
    /// </summary>
    bool avoidObjects;

    void Awake()
    {
        SetSortingLayers();

    }
    void OnEnable()
    {
        // Looked up on each activation so the banner can be hidden when play starts.
        adsScript = GameObject.Find("Ads").GetComponent<AdsScript>();
        goLevelText.GetComponent<TextMesh>().text = "LEVEL " + GameManager.Instance.currentLevel.ToString();
        goInfoLines[0].GetComponent<TextMesh>().text = GameManager.Instance.levelInfo1;
        SetStars();
        SetTargets();
        // Order matters here. SetAvoidObjects must run before InitBoosters and SetBoosters, which
        // read avoidDirtBlock and avoidObjects. InitBoosters must run before SetBoosters, which
        // paints the selections it leaves.
        SetAvoidObjects();
        SetBestScore();
        InitBoosters();
        SetBoosters();
        SetSortingLayers();
        CommonOnEnable();
    }

    /// <summary>
    /// Starts the out transition straight away, with no wait.
    /// </summary>
    public void FadeOut()
    {
        DlgOut();
    }

    /// <summary>
    /// Same lookup as the level-failed dialog: posXn gives the slot x for a row of n icons. Any
    /// count outside 2 to 5, or an index past the end of the table, yields 0.
    /// </summary>
    float GetXPos(int count, int index)
    {
        if (count == 2)
        {
            if (index < posX2.Length)
            {
                return posX2[index];
            }
        }
        else if (count == 3)
        {
            if (index < posX3.Length)
            {
                return posX3[index];
            }
        }
        else if (count == 4)
        {
            if (index < posX4.Length)
            {
                return posX4[index];
            }
        }
        else if (count == 5)
        {
            if (index < posX5.Length)
            {
                return posX5[index];
            }
        }
        return 0;
    }

    void SetTargets()
    {
        goalScript = GameManager.Instance.goalScript;
        if (goalScript != null)
        {
            // Flag plus targets. For example, 3 targets give count 4: the flag sits at posX4[0]
            // and the shown targets fill posX4[1] to posX4[3] in array order.
            int count = goalScript.GetTargetsCount() + 1;
            int index = 0;
            for (int i = 0; i < goTargets.Length; i++)
            {
                // Element 0 is always shown and always asks for one.
                if (i == 0) // flag
                {
                    goTargets[i].SetActive(true);
                    posTmp = goTargets[i].transform.localPosition;
                    posTmp.x = GetXPos(count, index);
                    goTargets[i].transform.localPosition = posTmp;
                    goTargets[i].transform.FindChild("ResultText").GetComponent<TextMesh>().text = "x 1";
                    index++;
                }
                else if (goalScript.IsTarget(goTargets[i].name))
                {
                    goTargets[i].SetActive(true);
                    // This dialog shows the amount to collect, where the failed dialog shows the
                    // result.
                    goTargets[i].transform.FindChild("ResultText").GetComponent<TextMesh>().text = goalScript.GetCollectString(goTargets[i].name);
                    posTmp = goTargets[i].transform.localPosition;
                    posTmp.x = GetXPos(count, index);
                    goTargets[i].transform.localPosition = posTmp;
                    index++;
                }
                else
                {
                    goTargets[i].SetActive(false);
                }
            }
        }
    }

    void SetAvoidObjects()
    {
        // Slots are laid out by the size of the avoid list, whether or not every entry matches an
        // icon.
        int count = GameManager.Instance.avoidObjects.Count;
        int index = 0;

        avoidDirtBlock = false;
        avoidObjects = false;

        // Layout when nothing to avoid
        if (count == 0)
        {
            for (int i = 1; i < goAvoidObjects.Length; i++)
            {
                goAvoidObjects[i].SetActive(false);
            }
            goAvoidObjects[0].SetActive(true);
            posTmp = goAvoidObjects[0].transform.localPosition;
            // Count is 0 here, so GetXPos has no table for it and returns x = 0.
            posTmp.x = GetXPos(count, index);
            goAvoidObjects[0].transform.localPosition = posTmp;
        }
        else
        {
            // Index 0 is the nothing-to-avoid icon and is hidden whenever the list has entries.
            // Indices from 1 up are checked against the list.
            goAvoidObjects[0].SetActive(false);
            for (int i = 1; i < goAvoidObjects.Length; i++)
            {
                goAvoidObjects[i].SetActive(false);
                // An icon is shown when any avoid entry contains its GameObject name as a
                // substring. The break stops at the first match, so each icon takes at most one
                // slot.
                foreach (string target in GameManager.Instance.avoidObjects)
                {
                    if (target.Contains(goAvoidObjects[i].name))
                    {
                        // Example: entries matching icons 2 and 4 give count 2. The icons are
                        // placed at posX2[0] and posX2[1], and both avoidObjects and
                        // avoidDirtBlock are set.
                        if (i == 4 || i == 6) avoidDirtBlock = true;
                        if (i == 1 || i == 2 || i == 3 || i == 5) avoidObjects = true;
                        goAvoidObjects[i].SetActive(true);
                        posTmp = goAvoidObjects[i].transform.localPosition;
                        posTmp.x = GetXPos(count, index);
                        goAvoidObjects[i].transform.localPosition = posTmp;
                        index++;
                        break;
                    }
                }
            }
        }
    }

    void SetStars()
    {
        int stars = GameManager.Instance.gamePrefs.Player.GetLevelStars(GameManager.Instance.currentLevel);
        // All three stars are hidden first, so a reused dialog never keeps stars from the previous
        // level. A count above 3 still shows three stars, and 0 or less shows none.
        goStars[0].SetActive(false);
        goStars[1].SetActive(false);
        goStars[2].SetActive(false);
        if (stars >= 1) goStars[0].SetActive(true);
        if (stars >= 2) goStars[1].SetActive(true);
        if (stars >= 3) goStars[2].SetActive(true);
    }
    void SetBestScore()
    {
        int bestScore = GameManager.Instance.gamePrefs.Player.GetLevelScore(GameManager.Instance.currentLevel);
        // The stored best score for the current level, shown as a plain number.
        goScoreText.GetComponent<TextMesh>().text = bestScore.ToString();
    }

    void OnButtonPressed(string name)
    {
        switch (name)
        {
            // Commits the local choices to GameManager and spends one of each chosen booster.
            case "PlayButton":
                if (adsScript != null) adsScript.HideBanner();
                GameManager.Instance.Booster1 = Booster1Selected;
                GameManager.Instance.Booster2 = Booster2Selected;
                GameManager.Instance.Booster3 = Booster3Selected;
                GameManager.Instance.Booster4 = Booster4Selected;
                if (Booster1Selected) GameManager.Instance.gamePrefs.Player.DecreaseMagnetCount();
                if (Booster2Selected) GameManager.Instance.gamePrefs.Player.DecreaseMudFreezeCount();
                if (Booster3Selected) GameManager.Instance.gamePrefs.Player.DecreaseShieldCount();
                if (Booster4Selected) GameManager.Instance.gamePrefs.Player.DecreaseFoodMagnetCount();
                DlgOut();
                break;
            case "ExitButton":
                // Booster choices are not written back here, so GameManager keeps the values
                // InitBoosters left.
                GameManager.Instance.Save();
                Application.LoadLevel("Map");
                break;
            // Select buttons toggle the local choice; ActiveBoosterN presses open the info dialog
            // instead.
            case "Boosters1Btn":
                ToggleBooster1();
                break;
            case "Boosters2Btn":
                ToggleBooster2();
                break;
            case "Boosters3Btn":
                ToggleBooster3();
                break;
            case "Boosters4Btn":
                ToggleBooster4();
                break;
            case "ActiveBooster1":
                // The info dialog is told which booster to describe before it is shown.
                goBoosterInfo.GetComponent<BoosterDlgScript>().SetBooster(1);
                goBoosterInfo.SetActive(true);
                break;
            case "ActiveBooster2":
                goBoosterInfo.GetComponent<BoosterDlgScript>().SetBooster(2);
                goBoosterInfo.SetActive(true);
                break;
            case "ActiveBooster3":
                goBoosterInfo.GetComponent<BoosterDlgScript>().SetBooster(3);
                goBoosterInfo.SetActive(true);
                break;
            case "ActiveBooster4":
                goBoosterInfo.GetComponent<BoosterDlgScript>().SetBooster(4);
                goBoosterInfo.SetActive(true);
                break;
            default:
                break;
        }
    }

    void InitBoosters()
    {
        // A stored selection is dropped when the player has none of that booster left, meaning a
        // count of 0 or below.
        if (GameManager.Instance.Booster1 && GameManager.Instance.gamePrefs.Player.MagnetCount <= 0)
        {
            GameManager.Instance.Booster1 = false;
        }
        if (GameManager.Instance.Booster2 && GameManager.Instance.gamePrefs.Player.MudFreezeCount <= 0)
        {
            GameManager.Instance.Booster2 = false;
        }
        if (GameManager.Instance.Booster3 && GameManager.Instance.gamePrefs.Player.ShieldCount <= 0)
        {
            GameManager.Instance.Booster3 = false;
        }
        if (GameManager.Instance.Booster4 && GameManager.Instance.gamePrefs.Player.FoodMagnetCount <= 0)
        {
            GameManager.Instance.Booster4 = false;
        }
        // dirt block edit
        if (!avoidDirtBlock && GameManager.Instance.Booster2)
        {
            GameManager.Instance.Booster2 = false;
        }
        if (!avoidObjects && GameManager.Instance.Booster3)
        {
            GameManager.Instance.Booster3 = false;
        }

        // Local selections start from the cleaned GameManager flags.
        Booster1Selected = GameManager.Instance.Booster1;
        Booster2Selected = GameManager.Instance.Booster2;
        Booster3Selected = GameManager.Instance.Booster3;
        Booster4Selected = GameManager.Instance.Booster4;
    }

    void UpdateBoosterButton(Transform tr, string boostername, string btnname, bool selected)
    {
        // Finds the booster's panel under tr, swaps its Bg sprite, and sets the button label to
        // Unselect when selected or Select otherwise.
        if (selected)
        {
            Transform b1t = tr.FindChild(boostername);
            b1t.FindChild("Bg").GetComponent<SpriteRenderer>().sprite = sBoosterSelected;
            b1t.FindChild(btnname).FindChild("Txt").GetComponent<TextMesh>().text = "Unselect";
        }
        else
        {
            Transform b1t = tr.FindChild(boostername);
            b1t.FindChild("Bg").GetComponent<SpriteRenderer>().sprite = sBoosterUnSelected;
            b1t.FindChild(btnname).FindChild("Txt").GetComponent<TextMesh>().text = "Select";
        }
    }
    void ToggleBooster1()
    {
        // Only flips the local choice and its visuals; nothing is spent until Play is pressed.
        Booster1Selected = !Booster1Selected;
        UpdateBoosterButton(goBoosters[0].transform, "ActiveBooster1", "Boosters1Btn", Booster1Selected);
    }
    void ToggleBooster2()
    {
        Booster2Selected = !Booster2Selected;
        UpdateBoosterButton(goBoosters[1].transform, "ActiveBooster2", "Boosters2Btn", Booster2Selected);
    }
    void ToggleBooster3()
    {
        Booster3Selected = !Booster3Selected;
        UpdateBoosterButton(goBoosters[2].transform, "ActiveBooster3", "Boosters3Btn", Booster3Selected);
    }
    void ToggleBooster4()
    {
        Booster4Selected = !Booster4Selected;
        UpdateBoosterButton(goBoosters[3].transform, "ActiveBooster4", "Boosters4Btn", Booster4Selected);
    }

    private void SetBoosterCount(Transform trB, int count, GameObject gobtn, bool disableBtn)
    {
        // Counts above 99 show >99, counts from 1 to 99 show the number, and 0 or less shows +
        // with the select button hidden whatever disableBtn says. With a positive count,
        // disableBtn hides the button while the count stays visible. For example, 150 with
        // disableBtn false shows >99 and a usable button.
        if (count > 99)
        {
            trB.FindChild("CountTxt").GetComponent<TextMesh>().text = ">99";
            if (disableBtn)
            {
                gobtn.SetActive(false);
            }
            else
            {
                gobtn.SetActive(true);
            }
        }
        else if (count > 0)
        {
            trB.FindChild("CountTxt").GetComponent<TextMesh>().text = count.ToString();
            if (disableBtn)
            {
                gobtn.SetActive(false);
            }
            else
            {
                gobtn.SetActive(true);
            }
        }
        else
        {
            trB.FindChild("CountTxt").GetComponent<TextMesh>().text = "+";
            gobtn.SetActive(false);
        }
    }
    public void SetBoosters()
    {
        // Each booster unlocks once the player's highest level reaches its GameConsts threshold.
        // Below that, the Inactive panel is shown and the active panel is hidden.
        int maxLvl = GameManager.Instance.gamePrefs.Player.MaxLevel;
        if (maxLvl >= GameConsts.Boosters.CoinMagnetLvl)
        {
            goBoosters[0].transform.FindChild("Inactive").gameObject.SetActive(false);
            // goTmp holds the booster's active panel for the count and button lookups that follow.
            goTmp = goBoosters[0].transform.FindChild("ActiveBooster1").gameObject;
            goTmp.SetActive(true);
            SetBoosterCount(goTmp.transform, GameManager.Instance.gamePrefs.Player.MagnetCount, goTmp.transform.FindChild("Boosters1Btn").gameObject, false);
        }
        else
        {
            goBoosters[0].transform.FindChild("Inactive").gameObject.SetActive(true);
            goBoosters[0].transform.FindChild("ActiveBooster1").gameObject.SetActive(false);
        }

        if (maxLvl >= GameConsts.Boosters.BlockFreezeLvl)
        {
            goBoosters[1].transform.FindChild("Inactive").gameObject.SetActive(false);
            goTmp = goBoosters[1].transform.FindChild("ActiveBooster2").gameObject;
            goTmp.SetActive(true);
            // Booster 2 keeps its count visible but loses its select button on levels with no dirt
            // block to avoid.
            if (avoidDirtBlock)
            {
                SetBoosterCount(goTmp.transform, GameManager.Instance.gamePrefs.Player.MudFreezeCount, goTmp.transform.FindChild("Boosters2Btn").gameObject, false);
            }
            else
            {
                SetBoosterCount(goTmp.transform, GameManager.Instance.gamePrefs.Player.MudFreezeCount, goTmp.transform.FindChild("Boosters2Btn").gameObject, true);
            }
        }
        else
        {
            goBoosters[1].transform.FindChild("Inactive").gameObject.SetActive(true);
            goBoosters[1].transform.FindChild("ActiveBooster2").gameObject.SetActive(false);
        }

        if (maxLvl >= GameConsts.Boosters.ShieldLvl)
        {
            goBoosters[2].transform.FindChild("Inactive").gameObject.SetActive(false);
            goTmp = goBoosters[2].transform.FindChild("ActiveBooster3").gameObject;
            goTmp.SetActive(true);
            // Same rule for booster 3, using avoidObjects.
            if (avoidObjects)
            {
                SetBoosterCount(goTmp.transform, GameManager.Instance.gamePrefs.Player.ShieldCount, goTmp.transform.FindChild("Boosters3Btn").gameObject, false);
            }
            else
            {
                SetBoosterCount(goTmp.transform, GameManager.Instance.gamePrefs.Player.ShieldCount, goTmp.transform.FindChild("Boosters3Btn").gameObject, true);
            }
        }
        else
        {
            goBoosters[2].transform.FindChild("Inactive").gameObject.SetActive(true);
            goBoosters[2].transform.FindChild("ActiveBooster3").gameObject.SetActive(false);
        }

        if (maxLvl >= GameConsts.Boosters.FoodMagnetLvl)
        {
            goBoosters[3].transform.FindChild("Inactive").gameObject.SetActive(false);
            goTmp = goBoosters[3].transform.FindChild("ActiveBooster4").gameObject;
            goTmp.SetActive(true);
            SetBoosterCount(goTmp.transform, GameManager.Instance.gamePrefs.Player.FoodMagnetCount, goTmp.transform.FindChild("Boosters4Btn").gameObject, false);
        }
        else
        {
            goBoosters[3].transform.FindChild("Inactive").gameObject.SetActive(true);
            goBoosters[3].transform.FindChild("ActiveBooster4").gameObject.SetActive(false);
        }
        // Select or Unselect visuals are refreshed for all four boosters from the InitBoosters
        // result, locked boosters included.
        UpdateBoosterButton(goBoosters[0].transform, "ActiveBooster1", "Boosters1Btn", Booster1Selected);
        UpdateBoosterButton(goBoosters[1].transform, "ActiveBooster2", "Boosters2Btn", Booster2Selected);
        UpdateBoosterButton(goBoosters[2].transform, "ActiveBooster3", "Boosters3Btn", Booster3Selected);
        UpdateBoosterButton(goBoosters[3].transform, "ActiveBooster4", "Boosters4Btn", Booster4Selected);
    }
}
