/*
 * Flies a pet in an elliptical loop around its avatar while the animator is in the Pet_18 or
 * Pet_19 run state. The constructor sizes and offsets the pet, starts animator state 21 with layer
 * 1 at full weight, and places it once. Each SetTranPos call lets the base class place the pet,
 * then, in those run states, replaces that position using a four-second timer.
 */
using System;
using QuavaVan.Config;
using UnityEngine;

namespace QuavaVan
{
	public class PetAvatar_18 : BasePetAvatar
	{
		private const float intervalLength = 2f;
		private const float range = 300f;
		private const float intervalV = 4f;
		private float initFlySpeed = 30f;
		private float timer;
		private float cachedSpeed;

		public PetAvatar_18(GameObject go, int type, Vector3 position, PlayerFigureV2 pfv2, PetMeta meta) : base(go, type, position, pfv2, meta)
		{
			if (pfv2 == null)
			{
				transform.localScale *= 1.2f;
				avatarPosition += new Vector3(0f, 10f, 0f);
				direction = new Vector3(100f, 130f, 0f);
			}
			if (pfv2 != null)
			{
				transform.localScale *= pfv2.GetTransform().localScale.z * 0.64f;
				avatarPosition += new Vector3(-280f, 0f, -1f);
			}
			SwitchSpeed(true);
			animatorCtrl.SetInteger("State", 21);
			animatorCtrl.SetLayerWeight(1, 1f);
			animatorCtrl.SetFloat("Speed", initFlySpeed);
			SetTranPos();
		}

		protected override void SetTranPos()
		{
			animatorCtrl.SetFloat("Speed", initFlySpeed);
			base.SetTranPos();
			var stateInfo = animatorCtrl.GetCurrentAnimatorStateInfo(0);
			if (avatar != null)
			{
				if (stateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_18Run") || stateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_19Run"))
				{
					this.timer += Time.deltaTime;
					if (this.timer > 4f)
					{
						SetEmotion();
						this.timer = 0f;
					}
					float num;
					if (this.timer < 2f)
					{
						// Over a 4 s cycle num sweeps from -150 to 150 in the first half and back
						// in the second; for example timer 1 gives 0.
						num = Mathf.Lerp(-150f, 150f, 2f * this.timer / 4f);
					}
					else
					{
						num = Mathf.Lerp(150f, -150f, (2f * this.timer - 4f) / 4f);
					}
					float num2 = 150f;
					float num3 = num2 / 8f;
					// Height follows an ellipse with semi-axes 150 and 18.75, taking the upper arc
					// on the way out and the lower arc on the way back; at num 0 the offset is
					// ±18.75, giving a position of avatar + (40, 23.75, 5) at timer 1.
					float num4 = num3 * Mathf.Sqrt(1f - num * num / (num2 * num2)) * ((!(this.timer > 2f)) ? 1f : -1f);
					// z shifts by ±5, so the outgoing and returning halves of the loop sit at
					// different depths relative to the avatar.
					float y = 0.5f * ((!(this.timer > 2f)) ? 10f : -10f);
					transform.position = avatar.GetTransform().position + new Vector3(num + 40f, num4 + 5f, y);
					float x = Mathf.Abs(transform.localScale.x) * ((!(this.timer > 2f)) ? -1f : 1f);
					transform.SetLocalScaleX(x);
				}
			}
		}

		protected override bool IsFacingLeft()
		{
			return transform.localScale.x < 0f;
		}

		protected override void SetEmotion()
		{
			if (UnityEngine.Random.value > 0.5f)
			{
				moveDirection = 10f;
				animatorCtrl.SetFloat("Speed", cachedSpeed);
			}
		}
	}
}
