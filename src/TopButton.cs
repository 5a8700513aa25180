/*
 * Builds one top menu button from the TopButton prefab, named by its uid. It loads separate Up and
 * Down icon sprites under the two button halves and sets each half's mesh UVs from a block of the
 * static table chosen by spriteIndex. A tap runs the given action and then removes any
 * BoardCast-tagged object. An attention label can be flashed through a Flasher advanced in Update,
 * and a timer label is shown or hidden by scale.
 */
using UnityEngine;

namespace QuavaVan
{
    public class TopButton : SimpleRectButtonBase, IVerticalScrollerFrame
    {
        private const int icon_width = 160;
        private const int icon_height = 160;
        private const int BTN_HEIGHT = 200;

        /// <summary>
        /// Color subtraction works per component, so this is DARK_BODY with its alpha lowered by 1;
        /// with an alpha of 1 that gives 0, and the flasher fades between invisible and DARK_BODY.
        /// </summary>
        private static readonly Color SELECT_TEXT = CommonMenuUIData.DARK_BODY - new Color(0.0f, 0.0f, 0.0f, 1.0f);
        private static readonly Color UNSELECT_TEXT = CommonMenuUIData.DARK_BODY;

        //0-left 1-right 2-full
        public const int LEFT = 0;
        public const int RIGHT = 1;
        public const int FULL = 2;
        
        /// <summary>
        /// 24 entries in three blocks of eight. spriteIndex picks a block, whose first four entries
        /// go to ButtonUp and last four to ButtonDown, so only spriteIndex 0 to 2 stay inside the
        /// array.
        /// </summary>
        private static readonly Vector2[] _uvs = new Vector2[]
        {
            new Vector2(0.00390625f, 0.5078125f),
            new Vector2(0.24609375f, 0.9921875f),
            new Vector2(0.24609375f, 0.5078125f),
            new Vector2(0.00390625f, 0.9921875f),
            new Vector2(0.25f, 0.5078125f),
            new Vector2(0.4921875f, 0.9921875f),
            new Vector2(0.4921875f, 0.5078125f),
            new Vector2(0.25f, 0.9921875f),
            new Vector2(0.49609375f, 0.5078125f),
            new Vector2(0.73828125f, 0.9921875f),
            new Vector2(0.73828125f, 0.5078125f),
            new Vector2(0.49609375f, 0.9921875f),
            new Vector2(0.7421875f, 0.5078125f),
            new Vector2(0.984375f, 0.9921875f),
            new Vector2(0.984375f, 0.5078125f),
            new Vector2(0.7421875f, 0.9921875f),

            new Vector2(0.00390625f, 0.015625f),
            new Vector2(0.24609375f, 0.5f),
            new Vector2(0.24609375f, 0.015625f),
            new Vector2(0.00390625f, 0.5f),
            new Vector2(0.25f, 0.015625f),
            new Vector2(0.4921875f, 0.5f),
            new Vector2(0.4921875f, 0.015625f),
            new Vector2(0.25f, 0.5f),
        };

        private GameObject _topBtn;

        private System.Action _action; //选中按钮后执行的动作

        private string _uniqueID;

        private bool _isAttentionShow = false;

        private Flasher _flasher;

        public TopButton(System.Action a, string spriteSrc, int headerTextID, string uid, int spriteIndex)
        {
            _action = a;

            _topBtn = Object.Instantiate(AssetBundleManager.GetInstance().Get("MenusV2/General/TopButton") as GameObject) as GameObject;
            _topBtn.transform.Find("AttentionMark").localScale = Vector3.zero;

            // The GameObject name matches the ID given to the scroller, so the object can be found
            // by that ID.
            _topBtn.name = uid;
            _uniqueID = uid;
            CommonMenuUIData.ChangeText(_topBtn.transform.Find("NameText"), headerTextID, CommonMenuUIData.LIGHT_BODY, true);

            // The asset paths are spriteSrc with "Up" or "Down" appended, and both icons sit at
            // local z = 1 under their half.
            GameObject icon = Object.Instantiate(AssetBundleManager.GetInstance().Get(spriteSrc + "Up")) as GameObject;
            icon.name = "IconUp";
            icon.transform.parent = _topBtn.transform.Find("ButtonUp");
            icon.transform.localPosition = new Vector3(0, 0, 1);

            icon = Object.Instantiate(AssetBundleManager.GetInstance().Get(spriteSrc + "Down")) as GameObject;
            icon.name = "IconDown";
            icon.transform.parent = _topBtn.transform.Find("ButtonDown");
            icon.transform.localPosition = new Vector3(0, 0, 1);

            // The existing UV array is read so that only its first four entries are replaced,
            // which needs the mesh to have at least four vertices. For spriteIndex 1, ButtonUp
            // takes entries 8 to 11 and ButtonDown takes 12 to 15.
            Vector2[] uvs = _topBtn.transform.Find("ButtonUp").GetComponent<MeshFilter>().mesh.uv;

            for (int i = 0; i < 4; ++i)
            {
                uvs[i] = _uvs[spriteIndex * 8 + i];
            }
            _topBtn.transform.Find("ButtonUp").GetComponent<MeshFilter>().mesh.uv = uvs;

            uvs = _topBtn.transform.Find("ButtonDown").GetComponent<MeshFilter>().mesh.uv;

            for (int i = 0; i < 4; ++i)
            {
                uvs[i] = _uvs[spriteIndex * 8 + 4 + i];
            }
            _topBtn.transform.Find("ButtonDown").GetComponent<MeshFilter>().mesh.uv = uvs;

            // Unlike the badge frames, the two states are separate transforms, so up and down show
            // different sprites.
            CommonInit(_topBtn.transform.Find("ButtonUp"), _topBtn.transform.Find("ButtonDown"), icon_width, icon_height);


            UpdateUVs();
        }

        public override void OnTap()
        {
            if (_action != null)
            {
                _action();
            }
            // The BoardCast object is removed after the action runs, so the action still sees it.
            if (GameObject.FindWithTag("BoardCast"))
            {
                Object.Destroy(GameObject.FindWithTag("BoardCast"));
            }
        }

        public override void OnPress()
        {
            if (GameObject.FindWithTag("MainMenuTab"))
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayOneShot((int)AudioData.Sfx.UIClick0);
            }
        }

        public override void UpdateUVs()
        {
            base.UpdateUVs();
        }

        public override void Update()
        {
            // The flasher only advances when the owner calls Update, and MonoTopButtonScroller
            // skips that while one of its tagged dialogs is open.
            base.Update();
            if (_flasher != null)
            {
                _flasher.Update();
            }
        }

        public void Destroy()
        {
            Object.Destroy(_topBtn);
        }

        public Transform GetTransform()
        {
            return _topBtn.transform;
        }

        public virtual int GetRowHeight()
        {
            return BTN_HEIGHT;
        }

        public virtual string GetUniqueID()
        {
            return _uniqueID;
        }

        public void ActivateAttentionMark(string mark)
        {
            // The text goes into the HeaderText child, which is scaled up by 5 and flashed between
            // UNSELECT_TEXT and SELECT_TEXT with a loop count of 999.
            Transform attentionMark = _topBtn.transform.Find("HeaderText");
            attentionMark.localScale = Vector3.one * 5;
            CommonMenuUIData.ChangeText(attentionMark, mark, SELECT_TEXT, true);
            _flasher = new Flasher(
                attentionMark.renderer,
                UNSELECT_TEXT,
                0.3f,
                1.2f,
                0.3f,
                2,
                SELECT_TEXT,
                0f,
                true);
            _flasher.SetLoopTimes(999);
            _isAttentionShow = true;
        }

        public void InactivateAttentionMark()
        {
            _topBtn.transform.Find("HeaderText").localScale = Vector3.zero;
            // Call this only after ActivateAttentionMark, since it uses the Flasher that call
            // creates.
            _flasher.Destroy();
            _flasher = null;
            _isAttentionShow = false;
        }

        public bool IsAttentionShow()
        {
            return _isAttentionShow;
        }

        // The event timer shown on the button, for a running power-up event.
        public bool IsTimerTextShown()
        {
            // Visibility is judged purely by scale, matching ShowTimerText setting one and
            // HideTimerText setting zero.
            return _topBtn.transform.Find("TimerText").localScale != Vector3.zero;
        }

        public void ShowTimerText(string leftTime)
        {
            // The text is set before the label is scaled up, so the new value appears together
            // with the label.
            CommonMenuUIData.SetLabelText(_topBtn.transform.Find("TimerText"), leftTime);
            _topBtn.transform.Find("TimerText").localScale = Vector3.one;
        }

        public void HideTimerText()
        {
            _topBtn.transform.Find("TimerText").localScale = Vector3.zero;
        }

        // The scroller's frame contract, answered by this frame's own name, root and height.
        string IVerticalScrollerFrame.GetName() { return GetUniqueID(); }
        int IVerticalScrollerFrame.GetItemHeight() { return GetRowHeight(); }
    }
}
