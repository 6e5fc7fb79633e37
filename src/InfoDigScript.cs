/*
 * Shows a three-line info popup with an animator-driven in and out transition and a sound, then
 * hides itself. The object deactivates itself in Awake, so each later activation refills the texts
 * in OnEnable. The out transition comes from FadeOut, or from a delayed DlgOut that IdleTime
 * schedules, and DisableAnimator ends the cycle.
 */
using UnityEngine;
using System.Collections;

public class InfoDigScript : MonoBehaviour
{
    public string txt1;
    public string txt2;
    public string txt3;
    public float waitTime = 2f;

    private Animator anim;
    private TextMesh tMesh1;
    private TextMesh tMesh2;
    private TextMesh tMesh3;
    private GameManager gm;
    private bool bOutStarted;

    void Awake()
    {
        gameObject.SetActive(false);
        anim = gameObject.GetComponent<Animator>();
        tMesh1 = transform.FindChild("Text1").GetComponent<TextMesh>();
        tMesh2 = transform.FindChild("Text2").GetComponent<TextMesh>();
        tMesh3 = transform.FindChild("Text3").GetComponent<TextMesh>();
        gm = GameManager.Instance;
        bOutStarted = false;
    }
    void OnEnable()
    {
        bOutStarted = false;
        anim.enabled = true;
        tMesh1.text = txt1;
        tMesh2.text = txt2;
        tMesh3.text = txt3;
        if (gm.IsAudioOn()) this.audio.Play();
    }
    public void FadeOut()
    {
        if (!bOutStarted)
        {
            // Drops any pending delayed DlgOut so the out trigger and sound fire only once.
            CancelInvoke();
            DlgOut();
        }
    }
    void IdleTime()
    {
        Invoke("DlgOut", waitTime);
    }
    void DlgOut()
    {
        // Set before the trigger so a later FadeOut does nothing.
        bOutStarted = true;
        anim.SetTrigger("Out");
        if (gm.IsAudioOn()) this.audio.Play();
    }
    void DisableAnimator()
    {
        anim.enabled = false;
        StartCoroutine("DelaySetInactive");
    }
    IEnumerator DelaySetInactive()
    {
        yield return new WaitForEndOfFrame();
        gameObject.SetActive(false);
    }
}
