/*
 * Pulses the ring's "joint3" child with the audio peak. Each frame, SetSoundBuff grows the child
 * when the peak calls for a larger size, then Update shrinks it by one unit per second until it
 * reaches MIN_SCALE. TestUpdateMusic is a separate input path that sums the spectrum of the
 * "BGM_1" audio source and changes the emission colour every three seconds; Update does not call
 * it.
 */
using System;

using UnityEngine;

namespace QuavaVan {
	public class MonoCarnivalRing : MonoBehaviour {

		public const float MIN_SCALE = 1.6f;
		public const float MAX_SCALE = 2.5f;

        //计算的中间变量 计算是幅值能量
		private float inVal;
        private Transform tranForScale;
        private Material material;

        private Color _gateColor;

        //发光颜色变换的计时
        private float lightIntensity = 3f;

        // Use this for initialization
        void Start () {

            inVal = MIN_SCALE;
            tranForScale = this.transform.Find("joint3");
            material = this.transform.GetComponentInChildren<SkinnedMeshRenderer>().material;
         }
		
		// Update is called once per frame
		void Update () {
			//直接获取
			inVal = MonoBasicLevel.levelManager.getAmpManager().Peak;

            SetSoundBuff();

            //按照 在惯性的角度每帧让环在衰减 惯性的体积（模拟物理力学的属性）
            //用等比缩放更加简洁 这里全部展开了（about X,Y,Z）
            float sx = tranForScale.transform.localScale.x;
            // At one unit per second, shrinking from MAX_SCALE to MIN_SCALE takes 0.9 s.
            sx = Mathf.Max(sx - Time.deltaTime * 1f, MIN_SCALE);
            tranForScale.transform.localScale = new Vector3(sx, sx, sx);

		}

        public void SetSoundBuff()
        {
            //非线性比例 体现的是剧烈反震的感觉
            float ifs = Mathf.Pow(inVal, 2f);
            //最终的比例限定在1.6 - 2.5之间
            ifs = Mathf.Clamp(MIN_SCALE + ifs * 0.5f, MIN_SCALE, MAX_SCALE);
            //只在比当前尺寸大时刷新 衰减在Update中进行
            if (ifs > tranForScale.transform.localScale.x)
            {
                tranForScale.transform.localScale = new Vector3(ifs, ifs, ifs);
            }
        }

        public void TestUpdateMusic()
        {
            //default music is BGM_1
            AudioSource au = GameObject.Find("BGM_1").audio;

            float[] spectrum = new float[128];
            au.GetSpectrumData(spectrum, 0, FFTWindow.Triangle);
            int n = 1;
            float i = 0f;
            // Sums bins 1 to 126, leaving out bins 0 and 127.
            while (n < 127)
            {
                i += spectrum[n];
                n++;
            }
            inVal = i;

            lightIntensity -= Time.deltaTime;
            if (lightIntensity <= 0)
            {
                lightIntensity = 3;//再计到3秒
                // Each channel is drawn from 0.2 to 1, so the new colour is never fully dark.
                material.SetColor("_Emission", new Color(UnityEngine.Random.Range(0.2f, 1f), UnityEngine.Random.Range(0.2f, 1f), UnityEngine.Random.Range(0.2f, 1f)));
            }
          
        }
	}
}
