/*
 * Moves a pet back and forth beside its avatar in two-second legs of 300 units. The constructor
 * positions it, stores that height in posY and plans the first leg. Each SetTranPos call advances
 * timer and interpolates along the leg, and once timer passes 2 it flips facing and plans the next
 * leg.
 */
using System;
using QuavaVan.Config;
using UnityEngine;

namespace QuavaVan
{
	public class PetAvatar_17 : BasePetAvatar
	{
		private const float intervalLength = 2f;
		private const float range = 300f;
		private const float rangeY = 200f;
		private Vector3 startPos;
		private Vector3 endPos;
		private float timer;
		private float posY;

		public PetAvatar_17(GameObject go, int type, Vector3 position, PlayerFigureV2 pfv2, PetMeta meta) : base(go, type, position, pfv2, meta)
		{
			transform.ApplyYRotation(-180f);
			FaceLeft(false);
			if (pfv2 == null)
			{
				transform.localScale *= 1.2f;
				avatarPosition += new Vector3(-20f, -165f, 0f);
				direction = new Vector3(-80f, 270f, 0f);
				FaceLeft(false);
			}
			if (pfv2 != null)
			{
				transform.localScale *= pfv2.GetTransform().localScale.z * 0.64f;
				avatarPosition += new Vector3(-320f, 70f, 0f);
				transform.position = ((!(avatar != null)) ? Vector3.zero : avatar.GetTransform().position) + avatarPosition;
				posY = transform.position.y;
				SwitchSpeed(true);
				UpdateDirection();
			}
			transform.Find("Root/UpBody/RightArm/RightHand1/BoxRoot").gameObject.SetActive(false);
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
				// timer / 2 runs from 0 to 1 across a leg, so 1 s in puts the pet halfway from
				// startPos to endPos.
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
				// When OnVehicleRight is true the leg heads toward -x and ends a random 0 to 200
				// units below posY, otherwise it heads toward +x back at posY; for example posY
				// 100 and Random.value 0.5 give an end height of 0.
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
			// In the last 0.05 s of a leg with OnVehicleRight false, timer snaps to 2 so the pet
			// lands on endPos this frame and turns on the next.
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
