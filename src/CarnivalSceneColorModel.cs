/*
 * Drives the background light colours of the carnival scene through two ColorSliderTo tweens on
 * "_MulColor". _move drives the BackSkin and FrontSkin materials, and _scmo drives BackSkin2; both
 * start from BackSkin2's original colour. ModelInit registers onBaseL and onAuto under keys 1 and
 * 2, which match the values the two changeColorTo2 overloads write to state. State 1 advances a
 * single tween, and state 2 cycles three colours on a timer. _steel detaches BackSkin2 from colour
 * changes: stopScmo sets it and fades BackSkin2 out, and recoveryFromScmo clears it and rejoins
 * _move.
 */
namespace QuavaVan {

    using System.Collections.Generic;
    using UnityEngine;

    public class CarnivalSceneColorModel : BaseCarnivalModel {
        // Fields
        public const int REFLECT_BASEL = 1;
        public const int REFLECT_AUTO = 2;

        //背景灯爆发所使用的颜色与频率
        protected int _colorIndex;
        /// <summary>
        /// In auto mode, the seconds between colour switches; it is also used as the fade length of
        /// each switch.
        /// </summary>
        protected float _colorSecond = 0.5f;
        /// <summary>
        /// Countdown to the next auto colour switch.
        /// </summary>
        protected float _colorTime;

        protected Color _color3;
        protected Color _color2;
        protected Color _color1;

        protected ColorSliderTo _move;

        protected ColorSliderTo _scmo;

        /// <summary>
        /// BackSkin2's starting colour: the start colour of both tweens and the target of a
        /// restore.
        /// </summary>
        protected Color _baseL;

        /// <summary>
        /// While true, colour changes skip _scmo, so a fade started by stopScmo is not overridden.
        /// </summary>
        public bool _steel;

        public CarnivalSceneColorModel(Transform root) : base(root)
        {
            base.state = 1;

            //用这个颜色作为基准
            this._baseL = root.Find("BackSkin2").GetComponent<SkinnedMeshRenderer>().material.GetColor("_MulColor");

            _move = new ColorSliderTo(
                new List<Material> { root.Find("BackSkin").GetComponent<SkinnedMeshRenderer>().material,
                root.Find("FrontSkin").GetComponent<SkinnedMeshRenderer>().material },
                  "_MulColor",
                 this._baseL, 0);
            _scmo = new ColorSliderTo(
              new List<Material> { root.Find("BackSkin2").GetComponent<SkinnedMeshRenderer>().material },
               "_MulColor",
              this._baseL, 0);

            this.ModelInit();
        }

        // Methods
        public override void Update()
        {
            base.Update();
        }

        public override void ModelInit()
        {
            this.updateDic.Add(REFLECT_BASEL, onBaseL);
            this.updateDic.Add(REFLECT_AUTO, onAuto);
        }


        /// <summary>
        /// Enters state 1 and tweens both groups to c over t seconds; when restore is true, c is
        /// replaced by _baseL.
        /// </summary>
        public void changeColorTo2(Color c, float t, bool restore = false)
        {
            this.state = 1;
            //恢复时直接换成基准色
            if (restore)
            {
                c = this._baseL;
            }
            _move._init2(c, t);
            if (_steel == false)
            {
                _scmo._init2(c, t);
            }

        }

        /// <summary>
        /// Enters auto mode from index 0; the first switch happens after t seconds, and each later
        /// switch comes every s seconds.
        /// </summary>
        public void changeColorTo2(float s, float t, Color c1, Color c2, Color c3)
        {
            this.state = 2;
            this._colorIndex = 0;
            this._colorSecond = s;
            this._colorTime = t;
            this._color1 = c1;
            this._color2 = c2;
            this._color3 = c3;
        }

        protected void onAuto()
        {
            // When paused, both tweens pause and the function returns before the countdown, so the
            // timer freezes.
            if (MonoBasicLevel.levelManager.isPaused())
            {
                this._move._pause();
                this._scmo._pause();
                return;
            }
            this._colorTime -= Time.deltaTime;
            this._move._update();
            this._scmo._update();
            //计时 每隔_colorSecond秒 根据_colorIndex 转换背景灯的颜色
            if (this._colorTime <= 0f)
            {
                // The reset interval doubles as the tween duration, so each fade lasts exactly one
                // interval.
                this._colorTime = this._colorSecond;
                // With the index starting at 0 and wrapping at 3, the colours run color2, color1,
                // color3, then color2 again.
                switch (this._colorIndex)
                {
                    case 0:
                        this._move._init2(this._color2, this._colorTime);
                        if (this._steel == false)
                        {
                            this._scmo._init2(this._color2, this._colorTime);
                        }
                        break;
                    case 1:
                        this._move._init2(this._color1, this._colorTime);
                        if (this._steel == false)
                        {
                            this._scmo._init2(this._color1, this._colorTime);
                        }
                        break;
                    case 2:
                        this._move._init2(this._color3, this._colorTime);
                        if (this._steel == false)
                        {
                            this._scmo._init2(this._color3, this._colorTime);
                        }
                        break;
                    case 3:
                        this._move._init2(this._color1, this._colorTime);
                        if (this._steel == false)
                        {
                            this._scmo._init2(this._color1, this._colorTime);
                        }
                        break;
                }
                this._colorIndex++;
                if (this._colorIndex >= 3)
                {
                    this._colorIndex = 0;
                }
            }
        }

        /// <summary>
        /// In state 1, this only advances or pauses tweens that changeColorTo2 or the Scmo methods
        /// started.
        /// </summary>
        protected void onBaseL()
        {
            if (MonoBasicLevel.levelManager.isPaused())
            {
                this._move._pause();
                this._scmo._pause();
            }
            else
            {
                this._move._update();
                this._scmo._update();
            }
        }

        //将BackSkin2的颜色渐变为透明
        public void stopScmo(float t)
        {
            this._steel = true;
            // Keeps the current RGB and tweens only alpha to 0 over t seconds.
            Color c4 = this._scmo.getColor();
            c4.a = 0f;
            this._scmo._init2(c4, t);
        }

        //让BackSkin2重新跟随背景的颜色
        public void recoveryFromScmo(float t)
        {
            this._steel = false;
            // If _move is still playing, _scmo aims at the same target for the remaining time, so
            // both finish together. For example, a duration of 2 with 0.5 elapsed gives 1.5 s. Max
            // keeps the time from going negative. Otherwise _scmo fades to _move's current colour
            // over t.
            if (this._move.isPlaying())
            {
                this._scmo._init2(this._move.getTargetColor(), Mathf.Max(0f, this._move.getDuration() - this._move.getElapsed()));
            }
            else
            {
                this._scmo._init2(this._move.getColor(), t);
            }
        }
    
        // The scene's script calls the model under these names.
        public void voj(Color c, float t, bool restore) { changeColorTo2(c, t, restore); }
        /// <summary>
        /// Forwards to auto mode.
        /// </summary>
        public void voj(float s, float t, Color c1, Color c2, Color c3) { changeColorTo2(s, t, c1, c2, c3); }
        /// <summary>
        /// Forwards to stopScmo.
        /// </summary>
        public void voj(float t) { stopScmo(t); }
    }
}
