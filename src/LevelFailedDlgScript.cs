/*
 * Places the level-failed dialog in front of the main camera and shows the level number and a row
 * of goal icons with their results. Each activation moves the dialog, rebuilds the goal row
 * through SetTargets and GetXPos, and restarts the animator, which DisableAnimator switches off
 * again. Button presses arrive as names and are passed on to goMessageReceiver's OnButtonPressed
 * as map or replay requests.
 */
using UnityEngine;

public class LevelFailedDlgScript : MonoBehaviour
{
    public GameObject goMessageReceiver;
    public AudioClip dialogInAudio;
    public GameObject goLevelText;
    public GameObject[] goTargets;
    /// <summary>
    /// Each posXn table holds the slot x positions used when a row of n icons is shown.
    /// </summary>
    public float[] posX2;
    public float[] posX3;
    public float[] posX4;
    public float[] posX5;


    private Animator anim;
    private Renderer[] rends;
    private Vector3 pos;
    private GoalDialogScript goalScript;

    void Awake()
    {
        anim = gameObject.GetComponent<Animator>();
        rends = gameObject.GetComponentsInChildren<MeshRenderer>();
        foreach (Renderer r in rends)
        {
            r.sortingLayerID = (int)GameSortingLayers.DialogsBack;
            r.sortingOrder = 10;
        }
    }

    void OnEnable()
    {
        pos = Camera.main.transform.position;
        // Keeps the camera's x and y and moves 4 units along z.
        pos.z += 4;
        transform.position = pos;
        goLevelText.GetComponent<TextMesh>().text = "LEVEL " + GameManager.Instance.currentLevel.ToString();

        SetTargets();

        anim.enabled = true;
        // Restarts the LevelComplete state on every activation, because DisableAnimator may have
        // switched the animator off at the end of the previous showing.
        anim.Play("LevelComplete");
    }
    void OnButtonPressed(string name)
    {
        switch (name)
        {
            case "ExitButton":
                // Exit and Map both ask the receiver for the map, and Replay asks it for
                // ReplayLevelBtn. Nothing is sent when no receiver is set.
                if (goMessageReceiver != null) goMessageReceiver.SendMessage("OnButtonPressed", "MapBtn");
                break;
            case "ReplayButton":
                if (goMessageReceiver != null) goMessageReceiver.SendMessage("OnButtonPressed", "ReplayLevelBtn");
                break;
            case "MapButton":
                if (goMessageReceiver != null) goMessageReceiver.SendMessage("OnButtonPressed", "MapBtn");
                break;
            default:
                break;
        }
    }
    void DisableAnimator()
    {
        anim.enabled = false;
    }
    void PlayInAudio()
    {
        if (dialogInAudio != null)
        {
            AudioManager.Instance.PlayClip(dialogInAudio);
        }
    }

    float GetXPos(int count, int index)
    {
        // Returns the slot x for a row of count icons. A count outside 2 to 5, or an index past
        // the end of the matching table, falls back to 0.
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
            // The flag always takes one slot, so count is the goal script's target count plus one.
            // For example, 2 targets give count 3: the flag goes at posX3[0] and the shown targets
            // at posX3[1] and posX3[2], in array order.
            int count = goalScript.GetTargetsCount() + 1;
            int index = 0;
            for (int i = 0; i < goTargets.Length; i++)
            {
                // Element 0 is always shown and reads 1/1 or 0/1, depending on whether the flag
                // was collected.
                if (i==0) // flag
                {
                    goTargets[i].SetActive(true);
                    Vector3 pos = goTargets[i].transform.localPosition;
                    pos.x = GetXPos(count, index);
                    goTargets[i].transform.localPosition = pos;
                    if (goalScript.IsFlagCollected())
                    {
                        goTargets[i].transform.FindChild("ResultText").GetComponent<TextMesh>().text = "1/1";
                    }
                    else
                    {
                        goTargets[i].transform.FindChild("ResultText").GetComponent<TextMesh>().text = "0/1";
                    }
                    index++;
                }
                else if (goalScript.IsTarget(goTargets[i].name))
                {
                    goTargets[i].SetActive(true);
                    goTargets[i].transform.FindChild("ResultText").GetComponent<TextMesh>().text = goalScript.GetResultString(goTargets[i].name);
                    Vector3 pos = goTargets[i].transform.localPosition;
                    pos.x = GetXPos(count, index);
                    goTargets[i].transform.localPosition = pos;
                    index++;
                }
                else
                {
                    goTargets[i].SetActive(false);
                }
            }
        }
    }

}
