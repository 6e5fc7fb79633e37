/*
 * Shows one level node on the map in one of three states, along with the stars earned there. Awake
 * caches the child objects and applies the inspector state. SetState later switches the sprite,
 * stars, number and click collider, and Activate turns a node fully on with a given star count.
 */
using UnityEngine;

public class LvlPathScript : MonoBehaviour
{
    public int level = 1;
    public int state; // 0 inactive, 1 active not played, 2 active played
    public Sprite sActiveStar;
    public Sprite sActiveLevel;

    GameObject goStar1;
    GameObject goStar2;
    GameObject goStar3;
    GameObject goActive;
    GameObject goNum;
    int starsCount;

    void Awake()
    {
        goActive = transform.FindChild("Active").gameObject;
        goStar1 = goActive.transform.FindChild("Star1").gameObject;
        goStar2 = goActive.transform.FindChild("Star2").gameObject;
        goStar3 = goActive.transform.FindChild("Star3").gameObject;
        goNum = transform.FindChild("Num").gameObject;

        // starsCount is still 0 here, so an inspector state of 2 shows the active panel with no
        // lit stars.
        SetState(state, starsCount);
    }

    public void SetState(int s, int sCount)
    {
        state = s;
        starsCount = sCount;
        if (state == 2)
        {
            GetComponent<SpriteRenderer>().sprite = sActiveLevel;
            UpdateStars(starsCount);
            goActive.SetActive(true);
            gameObject.GetComponent<CircleCollider2D>().enabled = true;
            if (goNum != null) goNum.SetActive(true);
        }
        else if (state == 1)
        {
            GetComponent<SpriteRenderer>().sprite = sActiveLevel;
            goActive.SetActive(false);
            gameObject.GetComponent<CircleCollider2D>().enabled = true;
            if (goNum != null) goNum.SetActive(true);
        }
        else
        {
            goActive.SetActive(false);
            gameObject.GetComponent<CircleCollider2D>().enabled = false;
            if (goNum != null) goNum.SetActive(false);
        }
    }
    /// <summary>
    /// Works like state 2, but leaves state, starsCount and the number untouched.
    /// </summary>
    public void Activate(int stars)
    {
        GetComponent<SpriteRenderer>().sprite = sActiveLevel;
        UpdateStars(stars);
        goActive.SetActive(true);
        gameObject.GetComponent<CircleCollider2D>().enabled = true;
    }
    private void UpdateStars(int starCount)
    {
        // Stars are only ever turned on, one per count up to three; stars lit by an earlier call
        // stay lit.
        if (starCount > 0)
        {
            goStar1.SetActive(true);
            goStar1.GetComponent<SpriteRenderer>().sprite = sActiveStar;
        }
        if (starCount > 1)
        {
            goStar2.SetActive(true);
            goStar2.GetComponent<SpriteRenderer>().sprite = sActiveStar;
        }
        if (starCount > 2)
        {
            goStar3.SetActive(true);
            goStar3.GetComponent<SpriteRenderer>().sprite = sActiveStar;
        }
    }
}
