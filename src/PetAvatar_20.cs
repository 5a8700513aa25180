/*
 * Moves a pet back and forth beside its avatar in two-second legs of 300 units, with animator
 * state 21 and speed 300 set at construction. The constructor positions it, records that height in
 * posY and plans the first leg. Each SetTranPos call advances timer and interpolates along the
 * leg, and once timer exceeds 2 it flips facing and plans the next leg.
 */
using System;
using QuavaVan.Config;
using UnityEngine;

namespace QuavaVan
{
	public class PetAvatar_20 : BasePetAvatar
	{
		private const float intervalLength = 2f;
		private const float range = 300f;
		private const float rangeY = 200f;
		private Vector3 startPos;
		private Vector3 endPos;
		private float timer;
		private float posY;

		public PetAvatar_20(GameObject go, int type, Vector3 position, PlayerFigureV2 pfv2, PetMeta meta) : base(go, type, position, pfv2, meta)
		{
			transform.ApplyYRotation(-180f);
			FaceLeft(false);
			if (pfv2 == null)
			{
				transform.localScale *= 1.3f;
				avatarPosition += new Vector3(20f, -150f, 0f);
				direction = new Vector3(-80f, 250f, 0f);
				FaceLeft(false);
			}
			if (pfv2 != null)
			{
				transform.localScale *= pfv2.GetTransform().localScale.z * 0.67f;
				avatarPosition += new Vector3(-320f, 115f, 0f);
				transform.position = ((!(avatar != null)) ? Vector3.zero : avatar.GetTransform().position) + avatarPosition;
				posY = transform.position.y;
				SwitchSpeed(true);
				UpdateDirection();
			}
			animatorCtrl.SetInteger("State", 21);
			animatorCtrl.SetLayerWeight(1, 1f);
			animatorCtrl.SetFloat("Speed", 300f);
		}

		protected override void SetTranPos()
		{
			if (avatar == null)
			{
				base.SetTranPos();
			}
			if (avatar != null)
			{
				timer += Time.deltaTime;
				SetEmotion();
				if (timer > 2f)
				{
					timer = 0f;
					FaceReverse();
					UpdateDirection();
				}
				// timer / 2 is the leg's progress, so 0.5 s in puts the pet a quarter of the way
				// from startPos to endPos.
				transform.position = Vector3.Lerp(startPos, endPos, timer / 2f);
				SwitchSpeed(!OnVehicleRight());
			}
		}

		private void UpdateDirection()
		{
			int num = (!OnVehicleRight()) ? 1 : -1;
			startPos = transform.position;
			endPos = startPos;
			endPos.x += (float)num * 300f;
			if (OnVehicleRight())
			{
				// Legs taken while OnVehicleRight is true move toward -x and end a random 0 to 200
				// below posY, while other legs end back at posY; posY 150 with Random.value 0.25
				// gives 100.
				endPos.y = posY - 200f * UnityEngine.Random.value;
			}
			else
			{
				endPos.y = posY;
			}
		}

		protected override bool IsFacingLeft()
		{
			return transform.localScale.x < 0f;
		}

		protected override void SetEmotion()
		{
			// Within 0.05 s of a leg's end and with OnVehicleRight false, timer is clamped to 2 so
			// the leg finishes exactly on endPos.
			if (2f - timer > 0f)
			{
				if (2f - timer < 0.05f)
				{
					if (!OnVehicleRight())
					{
						if (UnityEngine.Random.value > 0.5f)
						{
							moveDirection = 10f;
						}
						timer = 2f;
					}
				}
			}
		}
	}
}
