/*
 * Switches eight indicator lights on and off by scale: one means shown and zero means hidden. The
 * constructor finds the lights under the root, hides them, registers handlers, and puts the model
 * in state 1. The three _play overloads choose the mode. _play(bool) sets state 1, whose OFF
 * handler leaves the lights fixed. _play(t, f) sets state 2, in which onBaseL blinks them. _play()
 * sets state 3, in which onAmp shows them only on loud audio peaks.
 */
namespace QuavaVan {
    using System.Collections.Generic;
    using UnityEngine;

    public class CarnivalTVLightsModel : BaseCarnivalModel {
        // Fields
        public const int SPARK_BASEL = 1;
        public const int SPARK_AUTO = 2;
        public const int SPARK_AMP = 3;

        protected Transform _lightEventRightUp;
        protected Transform _lightEventRightDown;
        protected Transform _lightEventLeft;

        protected Transform _lightRoomRightUp;
        protected Transform _lightRoomRightDown;
        protected Transform _lightRoomLeft;

        protected Transform _lightSmallL;
        protected Transform _lightSmallRD;

        /// <summary>
        /// All lights are set together, so index 0 alone tells onBaseL whether the group is
        /// currently lit.
        /// </summary>
        protected List<Transform> _lights;

        /// <summary>
        /// Countdown to the next blink toggle.
        /// </summary>
        protected float _flashTime;

        //灯光亮起与熄灭各自持续的时间
        protected float _backgroundLightPlayTime = 0.4f;
        protected float _backgroundLightStopTime = 0.1f;
        protected float _intensity;

        // Methods
        public CarnivalTVLightsModel(Transform root) : base(root)
        {
            _lights = new List<Transform>();
            this._lightEventRightUp = root.Find("Root/CarnivalIndicatorL/Root/RightLightUp");
            this._lightEventRightDown = root.Find("Root/CarnivalIndicatorL/Root/RightLightDown");
            this._lightEventLeft = root.Find("Root/CarnivalIndicatorL/Root/LeftLight");
            this._lightRoomRightUp = root.Find("Root/CarnivalIndicatorR/Root/RightLightUp");
            this._lightRoomRightDown = root.Find("Root/CarnivalIndicatorR/Root/RightLightDown");
            this._lightRoomLeft = root.Find("Root/CarnivalIndicatorR/Root/LeftLight");
            this._lightSmallL = root.Find("Root/CarnivalIndicatorSmallL/Root/Light");
            this._lightSmallRD = root.Find("Root/CarnivalIndicatorSmallRD/Root/Light");
            this._lights.Add(this._lightEventRightUp);
            this._lights.Add(this._lightEventRightDown);
            this._lights.Add(this._lightEventLeft);
            this._lights.Add(this._lightRoomRightUp);
            this._lights.Add(this._lightRoomRightDown);
            this._lights.Add(this._lightRoomLeft);
            this._lights.Add(this._lightSmallL);
            this._lights.Add(this._lightSmallRD);
            // Hides the lights, then registers handlers, then fixes state 1 with the lights off.
            this.setAllActive(false);
            this.ModelInit();
            this._play(false);
        }

        public override void Update()
        {
            base.Update();
        }

        public override void ModelInit()
        {
            // The keys are literals: 1 maps to OFF, 2 to onBaseL, and 3 to onAmp.
            this.updateDic.Add(1, OFF);
            this.updateDic.Add(2, onBaseL);
            this.updateDic.Add(3, onAmp);
        }

        protected void setAllActive(bool active)
        {
            foreach (Transform transform in this._lights)
            {
                if (active)
                {
                    transform.localScale = Vector3.one;
                }
                else
                {
                    transform.localScale = Vector3.zero;
                }
            }
        }

        public void _play(bool active)
        {
            this.state = 1;
            this.setAllActive(active);
        }

        /// <summary>
        /// Blink mode: t is the lit duration and f the dark duration. _flashTime is not reset, so
        /// the first toggle waits for any leftover countdown.
        /// </summary>
        public void _play(float t, float f)
        {
            this.state = 2;
            this._backgroundLightPlayTime = t;
            this._backgroundLightStopTime = f;
        }

        //光感特效模式
        protected void onBaseL()
        {
            //_flashTime是不断减少的时间，如果时间小于等于0 则进行一些特效操作
            this._flashTime -= Time.deltaTime;
            // For example, with t = 0.4 and f = 0.1, the lights stay on for 0.4 s and off for 0.1
            // s, repeating every 0.5 s.
            if (this._flashTime <= 0f)
            {
                //若是 _lights首个灯为亮则将周围灯关闭 反之亦然
                if (this._lights[0].localScale == Vector3.one)
                {
                    //时间计时是timebeat(_backgroundLightStopTime),正在熄灭
                    this._flashTime = this._backgroundLightStopTime;
                    //正在灭灯 周围的灯饰灭的
                    setAllActive(false);
                }
                else
                {
                    //时间计时是timebeat(_backgroundLightPlayTime),正在亮灯
                    this._flashTime = this._backgroundLightPlayTime;
                    //正在亮灯 全亮
                    setAllActive(true);
                }
            }
        }

        public void _play()
        {
            this.state = 3;
        }

        //光感感应代码 声音变化导致周围小灯的变化
        protected void onAmp()
        {
            this._intensity = MonoBasicLevel.levelManager.getAmpManager().Peak;
            float num = Mathf.Pow(this._intensity, 2f);
            // The peak is squared, and one frame's decay is subtracted with a floor of 0.
            // _intensity is reloaded from Peak each call, so the subtraction never accumulates. At
            // 60 fps a peak of 1.1 gives 1.21 - 0.017 ≈ 1.19, which turns the lights on, while a
            // peak of 1.0 gives about 0.98, which turns them off.
            this._intensity = Mathf.Max(num - Time.deltaTime * 1f, 0f);
            if (this._intensity > 1.1f)
            {
                //亮灯
                this.setAllActive(true);
            }
            else
            {
                //熄灯
                this.setAllActive(false);
            }
        }

        /// <summary>
        /// Does nothing, so the lights stay as _play(bool) left them.
        /// </summary>
        protected void OFF()
        {

        }
    }
}
