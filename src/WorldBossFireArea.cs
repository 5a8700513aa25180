/*
 * A burning strip left by a world boss. The constructor places one fire effect every 300 depth
 * units between the monster and role search limits and registers each one with the level's scene
 * wind manager. _OnUpdate repeats an area search of radius 500 every 0.5 seconds. No code in this
 * class sets isDead to true, so _IsDead reports false for the object's whole life; ForceFinalize
 * destroys the wind objects before the base cleanup.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace QuavaVan
{
	public class WorldBossFireArea : BaseDynamicObject, IAttackerV2
	{
		private const int FireAreaMagicNumber = 536881920;
		private const string FireEffectPath = "Effect/PureParticle/NPC_370BossHandFireLand_Small";
		protected const float fireSearchRadius = 500f;
		protected const float fireDamageInternalTime = 0.5f;
		protected const int bgFireBaseZOffset = 300;
		private bool isDead;
		private float damage;
		private float lastDamageTimeElap;
		private List<SceneWindObject> bgFireList;

		public WorldBossFireArea(GameObject baseOwner, int xStart, int z, float damage)
		{
			int z2 = MonoBasicLevel.levelManager.RoleSearchLimitZ();
			int num = MonoBasicLevel.levelManager.MonsterSearchLimitZ();
			// The centre sits 250 units past xStart, while the fire effects sit 135 units before
			// it.
			Init(baseOwner, FireAreaMagicNumber, (float)xStart + 250f, (z2 + num) / 2, z, true, false);
			// One fire per full 300 units, plus one, starting 150 in. Role limit 900 and monster
			// limit 0 give 900 / 300 + 1 = 4 fires, at z 150, 450, 750 and 1050.
			int num2 = (z2 - num) / 300 + 1;
			this.bgFireList = new List<SceneWindObject>();
			GameObject original = (AssetBundleManager.GetInstance().CreateExternalAsset("Effect/PureParticle/NPC_370BossHandFireLand_Small") as GameObject);
			int tz = num + 150;
			for (int i = 0; i < num2; i++)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
				gameObject.transform.position = new Vector3((float)(xStart - 135), (float)tz * LevelConstants.LOGIC_WORLD_HEIGHT_PER_DISTANCE_UNIT, (float)tz);
				gameObject.transform.Find("FireFlare").renderer.materials[0].renderQueue = 3100;
				gameObject.transform.Find("Fire").renderer.materials[0].renderQueue = 3100;
				gameObject.transform.Find("Smoke").renderer.materials[0].renderQueue = 3100;
				SceneWindObject sceneWindObject = new SceneWindObject(gameObject);
				// Each fire is pushed to the level's wind manager and also kept in bgFireList,
				// which ForceFinalize uses to destroy them.
				MonoBasicLevel.levelManager.GetSceneWindObjectManager().PushWindObject(sceneWindObject);
				this.bgFireList.Add(sceneWindObject);
				tz += 300;
			}
			this.damage = damage;
			this.lastDamageTimeElap = 0f;
			this.isDead = false;
		}

		protected override void _OnFirstUpdate()
		{
		}

		protected override void _OnUpdate()
		{
			lastDamageTimeElap -= Time.deltaTime;
			// lastDamageTimeElap starts at 0, so the first search runs on the first update and
			// then every fireDamageInternalTime seconds.
			if (lastDamageTimeElap < 0f)
			{
				lastDamageTimeElap = 0.5f;
				int value = MonoBasicLevel.levelManager.RoleSearchLimitZ();
				int num = MonoBasicLevel.levelManager.MonsterSearchLimitZ();
				List<ICollision> list = InteractiveManager.FindSldOrSphTzListInSldRadius(this, (value - num) / 2, 500f, EntityData.kShowAndDrawObserverReservedArgs, new int[] { 1 });
			}
		}

		public override bool _IsDead()
		{
			return isDead;
		}

		public override void OnDrawGizmos()
		{
			base.OnDrawGizmos();
		}

		public override void ForceFinalize()
		{
			for (int i = 0; i < bgFireList.Count; i++)
			{
				if (bgFireList[i] != null)
				{
					bgFireList[i].Destroy();
				}
			}
			base.ForceFinalize();
		}

		public override int _GetDefaultTimeSliceXCenter()
		{
			return 500;
		}

		public override float _GetHorizontalSlideSpeed()
		{
			return 3.030303f;
		}

		public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target) { return GenerateAttackData(target); }

		public AttackData GenerateAttackData(ICollision target)
		{
			// Unlike WideFireArea's attack data, the fourth argument is true, with blow type,
			// throw source and no feature.
			return DataLogicV2.LogicIF(new AttackData(_GetAttacker(), damage, !target.IsPlayer(), true, 0f, 0f, AttackData.AttackFeature.ATKFEA_NONE, AttackData.AttackType.ATKTPE_BLOW, AttackData.AttackSource.ATKSRC_THROW, AttackData.AttackRange.ATKRGE_THROW, AttackData.AttackMode.ATKMOD_SPCL, AttackData.AttackLevel.ATKLEL_LITE));
		}
	}
}
