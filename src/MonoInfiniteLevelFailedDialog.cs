/*
 * Shows a failed-run dialog with a point total and an OK button whose handler runs the caller's
 * callback and then closes the dialog. Awake builds the labels and the button before the base
 * setup runs. Init stores the point and callback and may start a one-second bonus animation.
 * Update polls the button while the base dialog reports active, and counts the animation timer
 * down.
 */
using System;
using QuavaVan;
using UnityEngine;

namespace QuavaVan
{
    public class MonoInfiniteLevelFailedDialog : MonoDialogBase
    {
        private const int OK_BUTTON = 10006;
        private const int FAILED_LABEL = 10414;
        private const int FAILED_DES_LABEL = 10415;
        private GeneralDialogFunctionButton _okButton;
        private Action _callback;
        private int _point;
        private float _aniTimer;
        private bool _playingAni;
        /// <summary>
        /// Length, in seconds, of the timer that PlayGetBonusAni starts.
        /// </summary>
        private float _dailyBonusAniLength = 1f;

        public override void Awake()
        {
            CommonMenuUIData.SetUILabelContent(base.transform.Find("TitleText"), 10414, CommonMenuUIData.LabelTypes.SMALLER_12, true, new object[0]);
            CommonMenuUIData.SetUILabelContent(base.transform.Find("DespText"), 10415, CommonMenuUIData.LabelTypes.SMALLER_12, true, new object[0]);
            this._okButton = new GeneralDialogFunctionButton(base.transform.Find("OkButton"), new Action(this.CallBack));
            CommonMenuUIData.SetUILabelContent(base.transform.Find("OkButton/DialogButtonText"), 10006, CommonMenuUIData.LabelTypes.SMALL_14, true, new object[0]);
            base.Awake();
        }

        public override void Start()
        {
            base.Start();
        }

        /// <summary>
        /// The point is shown as plain text by concatenating it with an empty string. The bonus
        /// animation plays only when PlayerGeneralLogicV2.aqpq returns true.
        /// </summary>
        public void Init(int point, Action callBack)
        {
            this._callback = callBack;
            this._point = point;
            CommonMenuUIData.SetUILabelContent(base.transform.Find("PointNumText"), string.Empty + this._point, CommonMenuUIData.LabelTypes.DEFAULT, false);
            if (PlayerGeneralLogicV2.aqpq())
            {
                this.PlayGetBonusAni();
            }
        }

        /// <summary>
        /// The timer advances only while it is above zero.
        /// </summary>
        public override void Update()
        {
            base.Update();
            if (base.IsActive())
            {
                this._okButton.OnTouchUpdate();
            }
            if (this.IsMaxUpdatedAniPlaying())
            {
                this.UpdateAni();
            }
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        /// <summary>
        /// The callback runs before Destroy and is skipped when it is null.
        /// </summary>
        public void CallBack()
        {
            if (this._callback != null)
            {
                this._callback();
            }
            this.Destroy();
        }

        /// <summary>
        /// Counts down by frame time and clamps at zero; for example, 0.4 s left with a 0.5 s frame
        /// gives 0.
        /// </summary>
        public void UpdateAni()
        {
            this._aniTimer -= Time.deltaTime;
            if (this._aniTimer < 0f)
            {
                this._aniTimer = 0f;
            }
        }

        /// <summary>
        /// Restarts the timer, reveals MaxUpdatedMark by scaling it to one, and spawns a particle
        /// 0.01 in front of it along z with a fixed render queue.
        /// </summary>
        public void PlayGetBonusAni()
        {
            this._aniTimer = this._dailyBonusAniLength;
            this._playingAni = true;
            base.transform.Find("MaxUpdatedMark").localScale = Vector3.one;
            GameObject obj2 = UnityEngine.Object.Instantiate(AssetBundleManager.Instance.GetFakeAssetBundle("Effect/PureParticle/DailyBonusAniParticle")) as GameObject;
            obj2.transform.position = base.transform.Find("MaxUpdatedMark").position + new Vector3(0f, 0f, -0.01f);
            obj2.renderer.materials[0].renderQueue = 0xc1c;
        }

        /// <summary>
        /// True only once the animation has started and its timer has reached zero. _playingAni is
        /// never cleared, so this stays true afterward.
        /// </summary>
        public bool IsMaxUpdatedAniFinished()
        {
            return (this._playingAni && (this._aniTimer <= 0f));
        }

        /// <summary>
        /// Uses the timer alone, so it is false before any animation and after the countdown ends.
        /// </summary>
        public bool IsMaxUpdatedAniPlaying()
        {
            return (this._aniTimer > 0f);
        }
    }
}
