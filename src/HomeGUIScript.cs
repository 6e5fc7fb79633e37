/*
 * Drives the home screen. It lays out the top-row buttons by whether the player is signed in,
 * starts an automatic sign-in and the ad banner, and turns button names into dialogs, scene loads
 * and game-manager calls. Awake does a first layout. Update watches GameManager's signed-in flag
 * and lays the buttons out again only when the leaderboard button's visibility no longer matches
 * it. SetButtons hands each placement to SetButtonPos, and the two share a running slot counter.
 */
using UnityEngine;
using OnePF;

public class HomeGUIScript : MonoBehaviour
{
    public int qualitylevel;
    public string qualityname;
    public GameObject goSettingsDlg;
    public GameObject goShopDlg;
    public GameObject goShop;
    public GameObject goSettingsBtn;
    public GameObject goAcievementsBtn;
    public GameObject goLeaderboardsBtn;
    public GameObject goGoogleSignInBtn;
    public GameObject goShopBtn;
    public float btnY = 4.43f;
    public float btnXStart = 2.25f;
    public float btnXDelta = -1.1f;
    /// <summary>
    /// Next free slot for SetButtonPos; SetButtons resets it to 0 before placing any button.
    /// </summary>
    int index;
    Vector3 pos;
    bool authenticated;
    public AdsScript adsScript;

    void Awake()
    {
        // -1 leaves the frame rate at the platform default.
        Application.targetFrameRate = -1;

        qualitylevel = QualitySettings.GetQualityLevel();
        qualityname = QualitySettings.names[qualitylevel];

        SetButtons();

        GameObject goReset = GameObject.Find("ResetButton");
        if (goReset != null) goReset.SetActive(false);
    }

    void Update()
    {
        // The leaderboard button's active state records the layout last applied. Comparing against
        // it means SetButtons, with its score uploads, runs once per sign-in change rather than
        // every frame.
        authenticated = GameManager.Instance.Authenticated;

        if ((authenticated && !goLeaderboardsBtn.activeSelf) ||
            (!authenticated && goLeaderboardsBtn.activeSelf))
        {
            SetButtons();
        }
    }

    public void SetButtons()
    {
        // Visible buttons take consecutive slots, moving left. With the default values, slots 0 to
        // 3 land at x 2.25, 1.15, 0.05 and -1.05. A signed-in player gets Settings, Shop,
        // Achievements and Leaderboards there; a signed-out player gets Settings, Shop and the
        // sign-in button.
        index = 0;
        SetButtonPos(goSettingsBtn, true);
        SetButtonPos(goShopBtn, true);
        if (!GameManager.Instance.Authenticated)
        {
            SetButtonPos(goGoogleSignInBtn, true);
            SetButtonPos(goAcievementsBtn, false);
            SetButtonPos(goLeaderboardsBtn, false);
        }
        else
        {
            SetButtonPos(goGoogleSignInBtn, false);
            SetButtonPos(goAcievementsBtn, true);
            SetButtonPos(goLeaderboardsBtn, true);
            GameManager.Instance.UpdateTuiranForestScore();
            GameManager.Instance.UpdateRuskonJungleScore();
            GameManager.Instance.UpdateNallikariDesertScore();
        }
    }

    void SetButtonPos(GameObject go, bool enabled)
    {
        if (enabled)
        {
            pos = go.transform.localPosition;
            pos.y = btnY;
            pos.x = btnXStart + index * btnXDelta;
            go.transform.localPosition = pos;
            go.SetActive(true);
            index++;
        }
        else
        {
            go.SetActive(false);
        }
    }

    void Start()
    {
        if (!GameManager.Instance.Authenticated && GameManager.Instance.gamePrefs.Settings.AutoSignIn)
        {
            GameManager.Instance.Authenticate();
        }

        adsScript = GameObject.Find("Ads").GetComponent<AdsScript>();
        if (adsScript != null)
        {
            adsScript.ShowBanner();
        }
    }

    void OnEscapePressed()
    {
        Debug.Log("User pressed exit");
        GameManager.Instance.Save();
        // Releases the in-app billing service binding before the app exits.
        OpenIAB.unbindService();
        Application.Quit();
    }

    void OnButtonPressed(string name)
    {
        switch (name)
        {
            case "SettingsButton":
                goSettingsDlg.SetActive(true);
                break;
            case "PlayBtn":
                Application.LoadLevel("Map");
                break;
            case "ShopButton":
                // Looked up on first use and kept in the field afterwards.
                if (goShop == null) goShop = GameObject.Find("Shop");
                goShop.GetComponent<ShopScript>().QueryInventory();
                goShopDlg.SetActive(true);
                break;
            case "FBButton":
                Application.OpenURL("http://www.facebook.com/examplegamestudio");
                break;
            case "GoogleSignInButton":
                GameManager.Instance.Authenticate();
                break;
            case "LeaderboardsButton":
                GameManager.Instance.Save();
                GameManager.Instance.ShowLeaderboardUI();
                break;
            case "AchievementsButton":
                GameManager.Instance.Save();
                GameManager.Instance.ShowAchievementsUI();
                break;
            default:
                break;
        }
    }
}
