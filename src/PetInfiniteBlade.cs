using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// A blade a pet's special attack plants in the level: it strikes the enemies within its sight
	/// range every interval until the pet destroys it. A summoning owner adds summonAttack to each
	/// strike; a magic item's blade strikes as lightning.
	/// </summary>
	public class PetInfiniteBlade : BaseDynamicObject, IAttackerV2
	{
		private const int INFINITE_BLADE_TYPE = 536884480;
		private const float STRIKE_INTERVAL = 0.5f;

		private readonly BasePet pet;
		private readonly float attack;
		private readonly float sightRange;
		private readonly bool isMagicItem;
		private readonly float summonAttack;
		private float strikeTimer;

		public PetInfiniteBlade(GameObject prefab, BasePet pet, int x, int z, float attack, float sightRange, bool isMagicItem, float summonAttack)
			: base(prefab, INFINITE_BLADE_TYPE, x, z, pet.GetID())
		{
			this.pet = pet;
			this.attack = attack;
			this.sightRange = sightRange;
			this.isMagicItem = isMagicItem;
			this.summonAttack = summonAttack;
			strikeTimer = STRIKE_INTERVAL;
		}

		protected override void _OnUpdate()
		{
			strikeTimer -= Time.deltaTime;
			if (strikeTimer <= 0f)
			{
				strikeTimer += STRIKE_INTERVAL;
				InteractiveManager.nyy(this, 180f, 0f, sightRange, EntityData.nvl(pet.GetMaster().IsAlly()), new int[] { 1 });
			}
		}

		public override void OnLateUpdate()
		{
		}

		/// <summary>The blade stays until the pet destroys it.</summary>
		public override bool IsDead()
		{
			return false;
		}

		public override IEntity _GetEntityOwner()
		{
			return pet;
		}

		public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target)
		{
			bool fromRight = target.__nbd4fc42a21f1f860a1030e6e().x < GetPosition().x;
			AttackData.AttackFeature feature = isMagicItem ? AttackData.AttackFeature.Lightning : AttackData.AttackFeature.Normal;
			return new AttackData(pet.GetMaster(), attack + summonAttack, fromRight, true, 0f, 0f, feature, AttackData.AttackType.None, AttackData.AttackSource.ATK_SRC_PET, AttackData.AttackRange.Normal, AttackData.AttackMode.None, AttackData.AttackLevel.Normal);
		}

		public override int __n2b4c342f5433ebe591a1da77()
		{
			return pet.__ndbc1b4c900ffe48d575b5da5();
		}
	}
}
