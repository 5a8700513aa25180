/*
 * Feeds four audio group amplitudes into a material's "_Wave" vector each frame, smoothing each
 * value toward a compressed target. If the material is null, it is taken from this object's
 * SpriteRenderer instead of updating.
 */
using UnityEngine;


namespace QuavaVan {
	public class MonoCarnivalLine : MonoBehaviour {

		private Material material;

        protected float[] _targetValue;
        protected float[] _currentValue;

		// Use this for initialization
		void Start () {
            _targetValue = new float[4];
            _currentValue = new float[4];
		}

		public void InitMat(Material mat){
			material = mat;
		}
		
		// Update is called once per frame
		void Update () {
			if (material!=null && this.gameObject.activeSelf)
			{
				//因为要跟随游戏的音效进行调整 其次要计算衰减 衰减出现在外层进行
				float[] fVals = MonoBasicLevel.levelManager.getAmpManager().GroupAmp;
                for (int i = 0; i < 4; i++)
                {
                    // 前面的整体比例优化
                    _targetValue[i]= Mathf.Pow(fVals[i], 0.3f) / 3f;
                    // 处理变换中的动作效果 这样就可以尝试性的对每一个背景柱的动作再进行一次定制化的处理
                    _currentValue[i]=Mathf.Lerp(_currentValue[i], _targetValue[i], Time.deltaTime * 15f);
                }

                //加载材质并且将现在的动态数值参数赋值进去
                material.SetVector("_Wave", new Vector4(_currentValue[3], _currentValue[2], _currentValue[1], _currentValue[0]));
            }
            else
            {
				//为就是一个加载材质的封装
				material= this.transform.GetComponent<SpriteRenderer>().material;
			}
		}


		public Material GetMaterial()
        {
			return material;
        }
	}
}
