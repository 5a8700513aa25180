/*
 * Drives sixteen light bars, D/D1 to D/D16, as an equalizer. Each frame, SetSoundBuff sets every
 * bar to a height taken from the amplitude array, and Update then lowers the bars toward MIN_HIGHT
 * at 60 units per second. TestUpdateMusic can fill the array from eight-bin averages of the
 * "BGM_1" spectrum.
 */
using UnityEngine;

namespace QuavaVan {
    //光带入口
	public class MonoCarnivalWave : MonoBehaviour {

        //MAX_HIGHT 203 MAX_HIGHT-MIN_HIGHT = 200
        public const float MIN_HIGHT = 3f;
        public const float MAX_HIGHT = 203f;
        private float[] arrayForAmplitude;

        //这个数值为16
        private Transform[] arrayOfLights;


		// Use this for initialization
		void Start () {

            this.arrayOfLights = new Transform[16];
            this.arrayForAmplitude = new float[16];
            //D/Di i 从 1 到 16
            string lightPrefix = "D/D";
            for (int i = 1; i <= 16; i++) {

                arrayOfLights[i-1] = this.transform.Find(lightPrefix + i);

                arrayForAmplitude[i - 1] = 0;

            }
		}
		
		// Update is called once per frame
		void Update () {
            // The array must hold at least 16 values, or SetSoundBuff indexes past its end.
            this.arrayForAmplitude = MonoBasicLevel.levelManager.getAmpManager().Amplitude;

            SetSoundBuff();
            
            if (arrayOfLights == null)
            {
                return;
            }
            for (int i = 0; i <= 15; i++)
            {
                //灯柱灯光 低3 高203 取一个最低位限定 再计算大小
                Transform val = this.arrayOfLights[i];
                float crntLocVal = val.localPosition.y;
                if (crntLocVal > MIN_HIGHT)
                {
                    // This subtracts from the height SetSoundBuff just set. For example, an
                    // amplitude of 0.05 gives 100, and at 60 fps the bar shows about 99.
                    val.GetComponent<Transform>().setY4LP(Mathf.Max(MIN_HIGHT, crntLocVal - Time.deltaTime * 60f));
                }
            }
		}

        public void SetSoundBuff()
        {
            for (int i = 0; i <= 15; i++)
            {
                Transform val = this.arrayOfLights[i];
                //灯光高度不超过203
                val.GetComponent<Transform>().setY4LP(Mathf.Min(this.arrayForAmplitude[i] * 2000f, MAX_HIGHT));
            }
        }

        //声控区域
         public void TestUpdateMusic()
         {
            AudioSource au = GameObject.Find("BGM_1").audio;

            float[] spectrum = new float[128];
            au.GetSpectrumData(spectrum, 0, FFTWindow.Triangle);
            int n = 0;
            float i = 0f;
            int num = 0;
            float w = 0f;
            // Bins 0-7 average into entry 0, bins 8-15 into entry 1, and so on, one entry per
            // eight bins.
            while (n < 127)
            {
                //计算8次
                w += spectrum[n];
                i += spectrum[n];
                num++;
                if (num == 8)
                {
                    this.arrayForAmplitude[n / 8] = i / 8f;
                    num = 0;
                    i = 0f;
                }
                n++;
            }
         }
    }
}
