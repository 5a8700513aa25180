/*
 * Shows the level's coin count against the stage's coin goal on a text mesh and tells whether the
 * goal is met. OnUpdate, called each frame, copies the goal from the design returned by arng() and
 * passes 0 or -10000 to aops according to m_NeedAppear. It rewrites the text only when the count
 * from arne().arqb() changes, and IsSatisfied compares the last count seen with the goal.
 */
namespace QuavaVan {

using UnityEngine;

public class CoinGoal {
    private const int kIconPosX = 400;
    private const int kIconPosYSmall = 200;

    private const int kTextPosXMiddle = 440;
    private const int kTextPosYMiddle = 264;

    private const int kTextPosXLarge = 488;
    private const int kTextPosYLarge = 200;

    /// <summary>
    /// These are static, so every CoinGoal shares them and the last one constructed sets them.
    /// </summary>
    private static int s_AppearPosX;
    private static int s_AppearPosY;

    Transform m_Tr;
    TextMesh m_Text;
    global::SafeInt m_CurCoin;
    global::SafeInt m_CoinGoal;
    bool m_NeedAppear;

    public CoinGoal (GameObject _goCoinGoal) {
        if (_goCoinGoal == null) {
            _goCoinGoal = GameObject.Instantiate (AssetBundleManager.abl ().apbh ("InLevelUI_V3/CoinGoalUI")) as GameObject;
        }

        this.m_Tr = _goCoinGoal.transform;
        this.m_Tr.transform.Find ("P005").renderer.material.shader = Shader.Find ("lanraRa/Both Side Vertex Lit UI With Color Effect");
        this.m_Text = this.m_Tr.Find ("CoinText").GetComponent ("TextMesh") as TextMesh;
        // A GlobalVars.aut() value of 2 or 3 picks the middle or large position; any other value
        // picks the small one.
        if (GlobalVars.aut () == 2) {
            s_AppearPosX = kTextPosXMiddle;
            s_AppearPosY = kTextPosYMiddle;
        } else if (GlobalVars.aut () == 3) {
            s_AppearPosX = kTextPosXLarge;
            s_AppearPosY = kTextPosYLarge;
        } else {
            s_AppearPosX = kIconPosX;
            s_AppearPosY = kIconPosYSmall;
        }

        m_Tr.position = new Vector3 (s_AppearPosX, s_AppearPosY, -10000f);
        // The count starts at -1, so the first OnUpdate with a real count differs and writes the
        // text.
        m_CurCoin = new global::SafeInt (-1, 0f);
        m_CoinGoal = new global::SafeInt (0, 0f);
        m_NeedAppear = false;
    }

    public void OnUpdate () {
        if (m_CoinGoal.valueWithoutCheck != MonoBasicLevel.levelManager.arng ().__n1041c8358b05357711c5ed04 ()) {
            m_CoinGoal.value = MonoBasicLevel.levelManager.arng ().__n1041c8358b05357711c5ed04 ();
        }

        m_Tr.aops (m_NeedAppear ? 0 : -10000);

        int needCoin = MonoBasicLevel.levelManager.arne ().arqb ();
        if (m_CurCoin.valueWithoutCheck != needCoin) {
            // With a goal of 30 and 12 coins the text reads 12 / 30; a goal of 0 or less shows the
            // count alone. A goal change without a count change leaves the text as it was.
            m_Text.text = needCoin + (m_CoinGoal.valueWithoutCheck <= 0 ? string.Empty : " / " + m_CoinGoal.valueWithoutCheck);
            m_CurCoin.value = needCoin;
        }
    }

    public void AppearCoinGoal (bool _appear) {
        m_NeedAppear = _appear;
    }

    public bool IsSatisfied () {
        // True when there is no goal (0 or less) or the last count seen reaches it; before the
        // first OnUpdate the count is -1.
        return (m_CoinGoal.valueWithoutCheck <= 0 || m_CurCoin.valueWithoutCheck >= m_CoinGoal.valueWithoutCheck);
    }
}

}
