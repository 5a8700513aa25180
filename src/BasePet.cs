using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// A pet in a level: its model, the player it belongs to and its skill. The pet keeps beside its
	/// owner; its skill is ready once its cooldown has run, and TriggerSkill uses it.
	/// </summary>
	public class BasePet : IEntity
	{
		/// <summary>How far behind and above its owner the pet keeps.</summary>
		protected static readonly Vector3 FOLLOW_OFFSET = new Vector3(-80f, 60f, 0f);
		protected const float FOLLOW_SPEED = 4f;
		protected const float SKILL_COOLDOWN = 20f;
		private const int KIND_RANGE = 100;

		/// <summary>The owner, the model's transform and the face manager.</summary>
		protected BasicPlayer rxh;
		protected Transform rxj;
		protected CharacterFaceManager rwz;

		public HPPet hpState;
		private readonly int petId;
		private float skillCooldown;

		public BasePet(GameObject model, int petId, int posIndex, int isClone, int level, BasicPlayer owner)
		{
			this.petId = petId;
			rxh = owner;
			rxj = model.transform;
			hpState = new HPPet(petId % KIND_RANGE);
			skillCooldown = SKILL_COOLDOWN;
			if (owner != null)
			{
				rxj.position = owner.__nbd4fc42a21f1f860a1030e6e() + FOLLOW_OFFSET;
			}
		}

		public int GetID()
		{
			return petId;
		}

		public BasicPlayer GetMaster() { return rxh; }
		public BasicPlayer GetAvatar() { return rxh; }
		public BasicPlayer GetAttacker() { return rxh; }

		public IEntity __n52b8ce9529783f5de541b487()
		{
			return rxh;
		}

		/// <summary>The pet is on its owner's side.</summary>
		public int __ndbc1b4c900ffe48d575b5da5()
		{
			return rxh == null ? 0 : rxh.__ndbc1b4c900ffe48d575b5da5();
		}

		public Vector3 __nbd4fc42a21f1f860a1030e6e()
		{
			return rxj.position;
		}

		/// <summary>One frame: the pet moves toward its place beside its owner, its face runs and its skill cools down.</summary>
		public virtual void __nca358758f6d27e6cf4527293()
		{
			float dt = Time.deltaTime;
			if (rxh != null)
			{
				Vector3 target = rxh.__nbd4fc42a21f1f860a1030e6e() + FOLLOW_OFFSET;
				rxj.position = Vector3.Lerp(rxj.position, target, Mathf.Clamp01(FOLLOW_SPEED * dt));
			}
			if (rwz != null)
			{
				rwz.__nbd4fc42a21f1f860a1030e6e();
			}
			if (skillCooldown > 0f)
			{
				skillCooldown -= dt;
			}
		}

		/// <summary>The skill button shows once the owner is alive.</summary>
		public bool IsUIButtonUnlocked()
		{
			return rxh != null && rxh.IsAlive();
		}

		public bool canUsePetSkill()
		{
			return IsUIButtonUnlocked() && skillCooldown <= 0f;
		}

		/// <summary>How much of the cooldown has run, from 0 just after a skill to 1 when ready.</summary>
		public float getSkilledTimeRatio()
		{
			return Mathf.Clamp01(1f - skillCooldown / SKILL_COOLDOWN);
		}

		/// <summary>Uses the skill when it is ready, and starts its cooldown.</summary>
		public void TriggerSkill()
		{
			if (!canUsePetSkill())
			{
				return;
			}
			skillCooldown = SKILL_COOLDOWN;
			OnSkill();
		}

		/// <summary>What a kind of pet does when its skill is used.</summary>
		protected virtual void OnSkill()
		{
		}
	}
}
