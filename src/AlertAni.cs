/*
 * Plays a timed full-screen alert made of a foreground, two bars and a text object. The
 * constructor loads both prefabs for the chosen TYPE and hides every part by scaling it to zero.
 * StartPlay shows the parts and starts a 3-second timer. OnUpdate, which the owner must call every
 * frame, drives four Flashers and slides the bars until the timer runs out and StopPlay hides
 * everything again. The timer m_fTimer is the only state that says whether the alert is playing,
 * and IsStart reads it.
 */
namespace QuavaVan {

using UnityEngine;

public class AlertAni {
    /// <summary>
    /// The numeric value indexes both path arrays below, so BOSS_ALERT (0) loads the first entry of
    /// each and BREAK_ALERT (1) the second; a new value needs an entry in both arrays.
    /// </summary>
    public enum TYPE {
        BOSS_ALERT = 0,
        BREAK_ALERT = 1,
    }

    private static readonly string[] s_AniShaderPath = new string [2] {"InLevelUI_V3/BossAlertAni", "InLevelUI_V3/BreakInAlertAni"};
    private static readonly string[] s_TextShaderPath = new string [2] {"InLevelUI_V3/BossAlert", "InLevelUI_V3/BreakInAlert"};

    /// <summary>
    /// _ALERT_TIME is the alert's length in seconds, and _BAR_TIME is the length of one bar slide
    /// before the bars snap back; at 200 units a second, one slide covers 0.25 × 200 = 50 units.
    /// </summary>
    private const float _ALERT_TIME = 3f;
    private const float _BAR_HEIGHT = 66f;
    private const float _BAR_MARGIN = 50f;
    private const float _BAR_TIME = 0.25f;
    /// <summary>
    /// These are passed to every Flasher as its timing arguments; kFlashCount is the count that
    /// StartPlay hands to aozw.
    /// </summary>
    public const float kFadeOutL = 0.4f;
    public const float kFadeOutLAtency = 0.2f;
    public const float kFadeOutR = 0.4f;
    public const int kFlashCount = 3;

    /// <summary>
    /// The Flashers get wHITE and dARK as their colours; both are white and differ only in alpha, 1
    /// versus 0.
    /// </summary>
    public static readonly Color wHITE = new Color (1f, 1f, 1f, 1f);
    public static readonly Color dARK = new Color (1f, 1f, 1f, 0f);

    private Transform alertFGTransform;
    private Transform upAlertBarTransform;
    private Transform bottomAlertBarTransform;
    private Transform m_TextFGTransform;

    /// <summary>
    /// m_fTimer holds the seconds left of the alert, and a value above 0 means it is playing;
    /// m_fBarTimer counts down the current bar slide.
    /// </summary>
    private float m_fTimer;
    private float m_fBarTimer;

    protected Flasher flasher1;
    protected Flasher flasher2;
    protected Flasher flasher3;
    protected Flasher flasher4;

    public AlertAni (TYPE _type) {
        m_fTimer = 0;

        // The TYPE is cast to an array index, so it must be 0 or 1. Find returns null for a
        // missing child, and the shader line after it then throws.
        GameObject goMain = GameObject.Instantiate (AssetBundleManager.abl ().apbh (s_AniShaderPath [(int)_type])) as GameObject;

        this.alertFGTransform = goMain.transform.Find ("AlertFG");
        this.alertFGTransform.GetComponent<MeshRenderer> ().material.shader = Shader.Find ("lanraRa/Both Side Vertex Lit UI With Color Effect");
        this.flasher1 = new Flasher (alertFGTransform.GetComponent<Renderer> (), wHITE, kFadeOutL, kFadeOutLAtency, kFadeOutR, 2, dARK, 0f, true);
        // Each part is scaled to zero right after setup, so nothing shows until StartPlay scales
        // it to one.
        this.alertFGTransform.localScale = Vector3.zero;

        this.upAlertBarTransform = goMain.transform.Find ("UpAlertBar");
        this.upAlertBarTransform.GetComponent<MeshRenderer> ().material.shader = Shader.Find ("lanraRa/Both Side Vertex Lit UI With Color Effect");
        this.flasher2 = new Flasher (upAlertBarTransform.GetComponent<Renderer> (), wHITE, kFadeOutL, kFadeOutLAtency, kFadeOutR, 2, dARK, 0f, true);
        this.upAlertBarTransform.localScale = Vector3.zero;

        this.bottomAlertBarTransform = goMain.transform.Find ("BottomAlertBar");
        this.bottomAlertBarTransform.GetComponent<MeshRenderer> ().material.shader = Shader.Find ("lanraRa/Both Side Vertex Lit UI With Color Effect");

        this.flasher3 = new Flasher (bottomAlertBarTransform.GetComponent<Renderer> (), wHITE, kFadeOutL, kFadeOutLAtency, kFadeOutR, 2, dARK, 0f, true);
        this.bottomAlertBarTransform.localScale = Vector3.zero;

        GameObject goText = GameObject.Instantiate (AssetBundleManager.abl ().apbh (s_TextShaderPath [(int)_type])) as GameObject;
        goText.transform.position = new Vector3 (0f, 0f, -1.1f);

        this.m_TextFGTransform = goText.transform;
        this.flasher4 = new Flasher (m_TextFGTransform.GetComponent<Renderer> (), wHITE, kFadeOutL, kFadeOutLAtency, kFadeOutR, 2, dARK, 0f, true);
        this.m_TextFGTransform.localScale = Vector3.zero;
    }

    public void OnUpdate () {
        // Nothing runs while the timer is 0, so OnUpdate does nothing before StartPlay or after
        // StopPlay.
        if (m_fTimer > 0) {
            m_fTimer -= Time.deltaTime;

            // A frame whose deltaTime takes the timer to 0 or below ends the alert at once,
            // without a last flash or slide.
            if (m_fTimer <= 0) {
                StopPlay ();
            } else {
                // Only flasher1 is asked through aozx; when it answers true, mo is called on all
                // four Flashers so they stay in step.
                if (flasher1.aozx ()) {
                    flasher1.mo ();
                    flasher2.mo ();
                    flasher3.mo ();
                    flasher4.mo ();
                }

                m_fBarTimer -= Time.deltaTime;
                // When a slide's 0.25 seconds are up, both bars go back through aopq to minus half
                // the screen width, the timer reloads, and the frame returns without moving them.
                // Otherwise they move by 200 × deltaTime through aopw, e.g. 3.2 units at 0.016 s.
                if (m_fBarTimer <= 0) {
                    bottomAlertBarTransform.aopq (-GlobalVars.GetScreenWidth () / 2);
                    upAlertBarTransform.aopq (-GlobalVars.GetScreenWidth () / 2);

                    m_fBarTimer = _BAR_TIME;
                    return;
                }

                bottomAlertBarTransform.aopw (200 * Time.deltaTime);
                upAlertBarTransform.aopw (200 * Time.deltaTime);
            }
        }
        return;
    }

    public void StartPlay () {
        // Calling StartPlay while the alert is playing restarts the full 3 seconds and the flash
        // count.
        m_fTimer = _ALERT_TIME;
        this.alertFGTransform.localScale = Vector3.one;
        this.m_TextFGTransform.localScale = Vector3.one;
        this.flasher1.aozw (kFlashCount);
        this.flasher2.aozw (kFlashCount);
        this.flasher3.aozw (kFlashCount);
        this.flasher4.aozw (kFlashCount);

        this.upAlertBarTransform.localScale = Vector3.one;
        this.bottomAlertBarTransform.localScale = Vector3.one;

        this.bottomAlertBarTransform.aopq (-GlobalVars.GetScreenWidth () / 2);
        this.upAlertBarTransform.aopq (-GlobalVars.GetScreenWidth () / 2);

        // The bars are placed half a bar height inside the top and bottom edges: with a screen
        // height of 720, the up bar gets 360 − 33 = 327 and the bottom bar −327.
        this.upAlertBarTransform.aopr (GlobalVars.GetScreenHeight () / 2 - _BAR_HEIGHT / 2);
        this.bottomAlertBarTransform.aopr (-GlobalVars.GetScreenHeight () / 2 + _BAR_HEIGHT / 2);

        m_fBarTimer = _BAR_TIME;
    }

    public void StopPlay () {
        // The timer is reset first, which makes IsStart false at once; the flashers then get mp
        // and every part is scaled back to zero.
        m_fTimer = 0;
        this.alertFGTransform.localScale = Vector3.zero;
        this.flasher1.mp ();
        this.flasher2.mp ();
        this.flasher3.mp ();
        this.flasher4.mp ();

        this.upAlertBarTransform.localScale = Vector3.zero;
        this.bottomAlertBarTransform.localScale = Vector3.zero;
        this.m_TextFGTransform.localScale = Vector3.zero;
    }

    public bool IsStart () {
        return (m_fTimer > 0);
    }
}

}
