/*
 * Runs a train past the camera on a timer. The constructor spawns the train hidden at zero scale.
 * Update counts _trainSinTimer down, then places the train 5000 units left of the camera and plays
 * sound 13. It then moves the train right at 2000 units per second until it is 5000 units past the
 * camera, hides it, and waits 10 seconds. The timer also marks the phase: positive means waiting,
 * negative means place the train, and zero means moving.
 */
using System;
using UnityEngine;

namespace QuavaVan {
	public class Scene16Environment : BaseEnvironment {

		private static readonly Vector3 _trainBeginOffset = new Vector3 (-5000f, 135f, 530f);
		private static readonly Vector3 _trainEndOffset = new Vector3(5000f, 135f, 530f);
		private const float _trainSpeed = 2000f;

		private const float _trainSinTimeStop = 5f;
		private const float _trainSinTimePlay = 10f;
		private const float _trainMinSoungReverbAlpha = 0.01f;
		private const float _trainMaxSoungReverbAlpha = 5f;

		private GameObject _train;

		private float _trainSinTimer;

		public Scene16Environment(BasicCamera camera, Transform root) : base(camera, root) { 
			this._train = UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().getStaticObjects("Scene/16/Train")) as GameObject;
			this._train.transform.localScale = Vector3.zero;
			this._trainSinTimer = 5f;
		}

		public override void Update() {
			float x = this._camera.getPosition().x;

			//_trainSinTimer 是变化倒计时
			if (this._trainSinTimer > 0f) {
				this._trainSinTimer -= Time.deltaTime;
			} else {
				if (this._trainSinTimer < 0f) {
					//初始化坐标 火车刚目标出现的位置
					this._train.transform.position = new Vector3(x, 0, 0) + _trainBeginOffset;
					// The negative z scale mirrors the model along z.
					this._train.transform.localScale = new Vector3(0.7f, 0.7f, -0.7f);
					//计时归零 火车开始行驶
					this._trainSinTimer = 0f;
					MonoBasicLevel.levelManager.getSoundManager().playSound(13);
				} else {
					//火车正在进行
					this._train.transform.moveX(Time.deltaTime * _trainSpeed);
					Vector3 position = this._train.transform.position;
					//如果已经超出了屏幕的范围 火车消失 等待一段时间后重新出现
					float t;
					if (position.x > this._camera.getPosition().x + _trainEndOffset.x) {
						this._train.transform.localScale = Vector3.zero;
						// Waiting 10 seconds sends the next pass through the negative branch,
						// which places the train again.
						this._trainSinTimer = _trainSinTimePlay;
					}
					//火车离相机越近 声音效果越强
					t = 1f - Mathf.Abs((x - this._train.transform.position.x) / ((this._train.transform.position.x < x) ? _trainBeginOffset.x : _trainEndOffset.x));
					MonoBasicLevel.levelManager.getAudioManager().setReverbAlpha(_trainMinSoungReverbAlpha * t * t, _trainMaxSoungReverbAlpha * t * t);
				}
			}
		}

		public override void Destroy() {
			if (this._train) {
				UnityEngine.Object.Destroy(this._train);
			}
			this._trainSinTimer = 0f;
		}
	}
}
