/*
 * Animates six lamps, each with two sub-states kept in parallel arrays. The rotation state either
 * eases toward a target angle (1) or swings by flipping that target's sign on a timer (2). The
 * light state either leaves the light as set (1) or toggles it on a timer (2). All six light
 * sprites share one material, so one color fade tints them all. Update loops over the lamps and
 * stores lampIndex so the shared handlers act on the right lamp. The public setters take lamp
 * numbers 1 to 6.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class CarnivalLampsModel : BaseCarnivalModel
	{
		/// <summary>
		/// IDLE/SWING key the rotation dictionaries and OFF/BLINK key the light dictionaries, so
		/// both pairs reuse the values 1 and 2.
		/// </summary>
		public const int IDLE = 1;

		public const int SWING = 2;

		public const int OFF = 1;

		public const int BLINK = 2;

		protected GameObject[] lampRootObjects;

		protected GameObject[] lampLightObjects;

		protected Dictionary<int, Action>[] _updateDicArray3;

		protected Dictionary<int, Action>[] _updateDicArray2;

		protected ColorSliderTo lampLightObjectColorSlider;

		/// <summary>
		/// Set by Update before each handler call; the Update_ handlers read it instead of taking a
		/// parameter.
		/// </summary>
		private int lampIndex;

		protected float[] idleTimeArray = new float[]
		{
			1f,
			1f,
			1f,
			1f,
			1f,
			1f
		};

		protected float[] idleTargetAngleArray = new float[6];

		protected float idleTargetAngle = 45f;

		protected float[] idleTimerArray = new float[6];

		protected float[] idleSpeedArray = new float[]
		{
			0.1f,
			0.1f,
			0.1f,
			0.1f,
			0.1f,
			0.1f
		};

		protected int[] subStateIndexArray = new int[6];

		protected int[] blinkSubStateIndexArray = new int[6];

		protected float[] blinkOffTimeArray = new float[]
		{
			1f,
			1f,
			1f,
			1f,
			1f,
			1f
		};

		protected float[] blinkOnTimeArray = new float[]
		{
			1f,
			1f,
			1f,
			1f,
			1f,
			1f
		};

		protected float[] blinkTimerArray = new float[6];

		/// <summary>
		/// 0 means the next timer expiry hides the light, 1 means it shows it.
		/// </summary>
		protected int[] blinkStateArray = new int[6];

		public CarnivalLampsModel(Transform rootTf) : base(rootTf)
		{
			this.lampRootObjects = new GameObject[6];
			this.lampLightObjects = new GameObject[6];
			this.lampRootObjects[0] = rootTf.Find("Back3/LampRoot1").gameObject;
			this.lampRootObjects[1] = rootTf.Find("Back3/LampRoot2").gameObject;
			this.lampRootObjects[2] = rootTf.Find("Back3/LampRoot3").gameObject;
			this.lampRootObjects[3] = rootTf.Find("Back4/LampRoot4").gameObject;
			this.lampRootObjects[4] = rootTf.Find("Back4/LampRoot5").gameObject;
			this.lampRootObjects[5] = rootTf.Find("Back4/LampRoot6").gameObject;
			// Lamp bodies get queue 3098, below the 3100 given to the shared light material.
			for (int i = 0; i < 6; i++)
			{
				((SpriteRenderer)this.lampRootObjects[i].transform.Find("CarnivalLamp").GetComponent<SpriteRenderer>()).material.renderQueue = 3098;
			}
			for (int j = 0; j < 6; j++)
			{
				this.lampLightObjects[j] = this.lampRootObjects[j].transform.Find("CarnivalLamp/LightRoot").gameObject;
			}
			Material material = ((SpriteRenderer)this.lampRootObjects[0].transform.Find("CarnivalLamp/LightRoot/CarnivalLight").GetComponent<SpriteRenderer>()).material;
			material.renderQueue = 3100;
			// Lamps 2 to 6 drop their own light material and take lamp 1's, so every tint change
			// reaches all six.
			for (int k = 1; k < 6; k++)
			{
				UnityEngine.Object.Destroy(((SpriteRenderer)this.lampRootObjects[k].transform.Find("CarnivalLamp/LightRoot/CarnivalLight").GetComponent<SpriteRenderer>()).material);
				((SpriteRenderer)this.lampRootObjects[k].transform.Find("CarnivalLamp/LightRoot/CarnivalLight").GetComponent<SpriteRenderer>()).material = material;
			}
			this.lampLightObjectColorSlider = new ColorSliderTo(material, "_TintColor", material.GetColor("_Color"), 0f);
			// Default signs per lamp are +, +, -, -, -, +; the SetLampState call below replaces
			// them.
			this.idleTargetAngleArray[0] = this.idleTargetAngle;
			this.idleTargetAngleArray[1] = this.idleTargetAngle;
			this.idleTargetAngleArray[2] = -this.idleTargetAngle;
			this.idleTargetAngleArray[3] = -this.idleTargetAngle;
			this.idleTargetAngleArray[4] = -this.idleTargetAngle;
			this.idleTargetAngleArray[5] = this.idleTargetAngle;
			// The dictionaries must exist before ModelInit adds handlers to them.
			this._updateDicArray3 = new Dictionary<int, Action>[6];
			this._updateDicArray2 = new Dictionary<int, Action>[6];
			for (int l = 0; l < 6; l++)
			{
				this._updateDicArray3[l] = new Dictionary<int, Action>();
				this._updateDicArray2[l] = new Dictionary<int, Action>();
			}
			this.ModelInit();
			// With zero angles and zero speeds, every lamp starts idle with a lerp factor of 0, so
			// none rotates until a setter gives it speed.
			this.SetLampState(new int[]
			{
				1,
				2,
				3,
				4,
				5,
				6
			}, new float[6], new float[6]);
			this.SetLampLayout(new int[]
			{
				1,
				2,
				3,
				4,
				5,
				6
			}, new bool[6]);
		}

		public override void Update()
		{
			this.lampLightObjectColorSlider.Update();
			for (int i = 0; i < 6; i++)
			{
				this.lampIndex = i;
				// The constructor's setters put every key at 1 before the first Update; a key
				// other than 1 or 2 would throw.
				this._updateDicArray3[i][this.subStateIndexArray[i]]();
				this._updateDicArray2[i][this.blinkSubStateIndexArray[i]]();
			}
		}

		public override void ModelInit()
		{
			for (int i = 0; i < 6; i++)
			{
				this._updateDicArray3[i].Add(1, new Action(this.Update_Idle));
				this._updateDicArray3[i].Add(2, new Action(this.Update_Swing));
				this._updateDicArray2[i].Add(1, new Action(this.Update_Blink_Off));
				this._updateDicArray2[i].Add(2, new Action(this.Update_Blink_Blink));
			}
		}

		public void SetLampState(int[] lampIndexArray, float[] targetAngleArray, float[] speedArray)
		{
			for (int i = 0; i < lampIndexArray.Length; i++)
			{
				// Lamp numbers are 1-based. The three arrays are read in parallel, so
				// targetAngleArray and speedArray need at least as many entries as lampIndexArray.
				int num = lampIndexArray[i] - 1;
				this.subStateIndexArray[num] = 1;
				this.idleTargetAngleArray[num] = targetAngleArray[i];
				this.idleSpeedArray[num] = speedArray[i];
			}
		}

		public void SetLampSwing(int[] lampIndexArray, float[] swingTimeArray, float[] speedArray)
		{
			for (int i = 0; i < lampIndexArray.Length; i++)
			{
				int num = lampIndexArray[i] - 1;
				this.subStateIndexArray[num] = 2;
				this.idleTimeArray[num] = swingTimeArray[i];
				this.idleSpeedArray[num] = speedArray[i];
				// Swing starts at +45 for lamps 1 to 3 and -45 for lamps 4 to 6. The timer is not
				// reset, and Update_Idle keeps counting it down. If it is already at or below
				// zero, the first swing frame flips the target at once.
				this.idleTargetAngleArray[num] = ((num >= 3) ? -45f : 45f);
			}
		}

		protected void Update_Idle()
		{
			this.idleTimerArray[this.lampIndex] -= Time.deltaTime;
			float num = this.lampRootObjects[this.lampIndex].transform.localEulerAngles.z;
			// LerpAngle takes the shortest way around, so a z of 315 read back for -45 degrees
			// still eases correctly. For example, from 0 toward 45 with deltaTime 0.02 and speed
			// 5, the factor is 0.1, giving 4.5.
			num = Mathf.LerpAngle(num, this.idleTargetAngleArray[this.lampIndex], Time.deltaTime * this.idleSpeedArray[this.lampIndex]);
			TransformExtension.SetLocalEulerAnglesZ(this.lampRootObjects[this.lampIndex].transform, num);
		}

		protected void Update_Swing()
		{
			this.idleTimerArray[this.lampIndex] -= Time.deltaTime;
			if (this.idleTimerArray[this.lampIndex] <= 0f)
			{
				this.idleTimerArray[this.lampIndex] = this.idleTimeArray[this.lampIndex];
				// Example: a swing time of 1 and a target of 45 alternate the target between 45
				// and -45 once per second.
				this.idleTargetAngleArray[this.lampIndex] = -this.idleTargetAngleArray[this.lampIndex];
			}
			float num = this.lampRootObjects[this.lampIndex].transform.localEulerAngles.z;
			num = Mathf.LerpAngle(num, this.idleTargetAngleArray[this.lampIndex], Time.deltaTime * this.idleSpeedArray[this.lampIndex]);
			TransformExtension.SetLocalEulerAnglesZ(this.lampRootObjects[this.lampIndex].transform, num);
		}

		public void SetLampLayout(int[] lampIndexArray, bool[] isLightArray)
		{
			for (int i = 0; i < lampIndexArray.Length; i++)
			{
				int num = lampIndexArray[i] - 1;
				// Puts the lamp's light back in state 1, so a running blink stops and the light
				// keeps the given on or off setting.
				this.blinkSubStateIndexArray[num] = 1;
				this.lampLightObjects[num].SetActive(isLightArray[i]);
			}
		}

		public void SetLampBlink(float onTime, float offTime)
		{
			for (int i = 0; i < 6; i++)
			{
				this.blinkSubStateIndexArray[i] = 2;
				this.blinkOnTimeArray[i] = onTime;
				this.blinkOffTimeArray[i] = offTime;
			}
		}

		protected void Update_Blink_Blink()
		{
			this.blinkTimerArray[this.lampIndex] -= Time.deltaTime;
			if (this.blinkTimerArray[this.lampIndex] <= 0f)
			{
				if (this.blinkStateArray[this.lampIndex] == 0)
				{
					// When the timer is at 0, as before any blink, the first frame hides the light
					// for blinkOnTimeArray seconds. It is then shown for blinkOffTimeArray
					// seconds, and so on.
					this.blinkTimerArray[this.lampIndex] = this.blinkOnTimeArray[this.lampIndex];
					this.lampLightObjects[this.lampIndex].SetActive(false);
				}
				else
				{
					this.blinkTimerArray[this.lampIndex] = this.blinkOffTimeArray[this.lampIndex];
					this.lampLightObjects[this.lampIndex].SetActive(true);
				}
				this.blinkStateArray[this.lampIndex] = ((this.blinkStateArray[this.lampIndex] != 0) ? 0 : 1);
			}
		}

		protected void Update_Blink_Off()
		{
		}

		public void SetLampColor(Color color, float time)
		{
			// One fade on the shared material, so the color and time apply to all six lamps.
			this.lampLightObjectColorSlider.InitColorSliderTo(color, time);
		}
	
		// The scene's script calls the model under these names.
		public void vns(int[] lampIndexArray, float[] targetAngleArray, float[] speedArray) { SetLampState(lampIndexArray, targetAngleArray, speedArray); }
		public void vns(int[] lampIndexArray, bool[] isLightArray) { SetLampLayout(lampIndexArray, isLightArray); }
		public void vnu(float offTime, float onTime) { SetLampBlink(onTime, offTime); }
		public void vns(Color color, float time) { SetLampColor(color, time); }
	}
}
