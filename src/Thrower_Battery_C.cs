/*
 * A thrown battery lands, becomes a placed field that applies skill effects on a timer, and ends
 * in a blast whose damage falls off with distance. The constructor looks up the session's weapon
 * key and uses it to choose the tick interval, summon range and sounds. doFinishAttack swaps the
 * thrown object for the placed model, starts the timers and builds the field effect. Each frame
 * the update counts remainingTime down to Explode and tickTimer down to ApplyFieldSkills, and it
 * pauses while the level manager's arpa check holds. Explode rolls a critical and raises
 * isFinalBlast; the damage builder and the radius getter both read this state.
 */
using System.Collections.Generic;
namespace QuavaVan
{
	public class Thrower_Battery_C : BaseThrower, IAttackerV2, IRemovee
	{

		private const int DefaultThrowerFlags = 537921024;

		private const float NoDelay = 0f;

		protected const float ThrowScale = 0.8f;

		/// <summary>
		/// Explode passes shakeStrength and shakeDuration to the level's camera shake.
		/// </summary>
		protected float shakeStrength;

		protected float shakeDuration;

		/// <summary>
		/// maxDamage and minDamage bound the per-target blast damage, which falls linearly from max
		/// at the centre to min at effectiveRadius and beyond; FireLastWorld uses only maxDamage.
		/// </summary>
		protected float maxDamage;

		protected float minDamage;

		protected float effectiveRadius;

		/// <summary>
		/// edgeImpact and centerImpact are blended by the same distance factor as the damage.
		/// </summary>
		protected float edgeImpact;

		protected float centerImpact;

		protected float criticalRate;

		private bool isPlaced;

		/// <summary>
		/// remainingTime starts from persistingTime at placement, and Explode runs once it drops
		/// below zero.
		/// </summary>
		private float remainingTime;

		private float persistingTime;

		/// <summary>
		/// tickTimer counts down to the next ApplyFieldSkills and is then reset to tickInterval.
		/// </summary>
		private float tickTimer;

		private readonly float tickInterval;

		private readonly float summonRange;

		/// <summary>
		/// isFinalBlast is true during the blast and false during field ticks, and it switches the
		/// radius getter between effectiveRadius and summonRange.
		/// </summary>
		private bool isFinalBlast;

		/// <summary>
		/// isCritical is rolled once per blast, so every target hit in that blast gets the same
		/// result.
		/// </summary>
		private bool isCritical;

		protected UnityEngine.Transform fieldEffect;

		protected UnityEngine.AudioSource placeSound;

		protected UnityEngine.AudioSource fireSound;

		protected UnityEngine.AudioSource extraSound;

		private bool hasAttackBoost;

		private UnityEngine.GameObject attackBoostEffect;

		private string weaponKey;

		/// <summary>
		/// Keys 1–3, and any unlisted key, tick every 1 s with range 350. Keys 4 and 5 take their
		/// interval from playerState.tgv() and use range 100. Keys 6 and 7 tick every 1 s with
		/// range 280 and also swap both sound paths. Shake duration is 1.5 times the configured
		/// skill shake time.
		/// </summary>
		public Thrower_Battery_C(UnityEngine.GameObject initData, int throwerType, UnityEngine.Vector3 position, bool isFaceRight, UnityEngine.Vector2 minVelocityRange, UnityEngine.Vector2 maxVelocityRange, UnityEngine.Vector2 impulseRange, int throwerSubType, int attackTypeID, BasicPlayer masterPlayer, float persistingTime, float damage, float damageMin, float effectiveRadius, float edgeImpact, float centerImpact, float criticalRate, int sessionId, BasePlayerState playerState)
		{
			this.shakeStrength = WeaponGeneralLogicDataV2.getSkillCameraShakeRange(sessionId);
			this.shakeDuration = 1.50f * WeaponGeneralLogicDataV2.getSkillCameraShakeTime(sessionId);
			this.maxDamage = damage;
			this.minDamage = damageMin;
			this.effectiveRadius = effectiveRadius;
			this.edgeImpact = edgeImpact;
			this.centerImpact = centerImpact;
			this.criticalRate = criticalRate;
			this.isPlaced = false;
			this.persistingTime = persistingTime;
			// hasAttackBoost is set only when the owner's tpo is positive, and it makes the update
			// spawn the attack-up effect once after placement.
			if (masterPlayer.tpo.value > 0)
			{
				this.hasAttackBoost = true;
			}
			this.weaponKey = WeaponGeneralLogicV2.aapf[sessionId];
			string pool = "Audio/Sound/WeaponEffect/Magicboom";
			string path = "Audio/Sound/Player/Weapons/ThrowAExplode";
			switch (this.weaponKey)
			{
			case "place_field_battery_1":
			case "place_field_battery_2":
			case "place_field_battery_3":
				this.tickInterval = 1.0f;
				this.summonRange = 350f;
				break;
			case "place_field_battery_4":
			case "place_field_battery_5":
				this.tickInterval = playerState.tgv();
				this.summonRange = 100f;
				break;
			case "place_field_battery_6":
			case "place_field_battery_7":
				this.tickInterval = 1.0f;
				this.summonRange = 280f;
				path = "Audio/Sound/Item/SanRest";
				pool = "Audio/Sound/Player/Weapons/ThrowAExplode";
				break;
			default:
				this.tickInterval = 1.0f;
				this.summonRange = 350f;
				break;
			}
			this.placeSound = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh(path)) as UnityEngine.GameObject).GetComponent<UnityEngine.AudioSource>();
			this.placeSound.loop = false;
			// The pool path chosen by the switch is passed here, so keys 6 and 7 pass
			// ThrowAExplode instead of Magicboom.
			this.ctor(initData, 537921024, throwerType, position, isFaceRight, minVelocityRange, maxVelocityRange, impulseRange, throwerSubType, attackTypeID, masterPlayer, false, -1f, 0.8f, pool, sessionId, playerState, true);
		}

		/// <summary>
		/// curse_field picks one entry per tick with Random.Range(0, 4), whose upper bound is
		/// exclusive, so indices 0 to 3 are possible.
		/// </summary>
		protected static readonly int[] idolShootTypes = new int[4]
		{
			16,
			17,
			18,
			15
		};

		public override void __n7c6348f7ea8a4e831aafe688()
		{
			this.Explode();
		}

		public void Explode()
		{
			if (this.isDead)
			{
				return;
			}
			// The critical roll is stored before targets are gathered, so the damage builder can
			// read it for each collision.
			if (this.weaponEffect.__n218dce40be32f613cff79013(this.criticalRate))
			{
				this.isCritical = true;
			}
			else
			{
				this.isCritical = false;
			}
			// Setting this before the nyy query makes __n2b4c342f5433ebe591a1da77 report
			// effectiveRadius rather than summonRange.
			this.isFinalBlast = true;
			List<ICollision> list = InteractiveManager.nyy(this, EntityData.nvk(this.owner.IsAlly()), new int[] { 1 });
			bool flag = false;
			// Any NPC in the blast marks the hit; if it matches owner's apoh entity, owner.udb runs
			// once and the scan stops at that entity.
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] is BaseNPC)
				{
					flag = true;
				}
				if (list[i] is BaseNPC)
				{
					if (this.owner.apoh() != null)
					{
						if (((BaseNPC)list[i]).__nce43ee4403938454977cd110() == this.owner.apoh().__nce43ee4403938454977cd110())
						{
							this.owner.udb();
							break;
						}
					}
				}
			}
			// The weaponEffect hook runs at most once per blast, and only if at least one NPC was
			// found.
			if (flag)
			{
				this.weaponEffect.__n79c2a5503350b435a0038d95();
			}
			// The effect, camera shake and sound all come before the base call on the last line.
			this.PlayExplosionEffect();
			MonoBasicLevel.levelManager.arnh().ajp(this.shakeStrength, this.shakeDuration);
			if (!AudioGeneralLogicV2.IsSoundMute())
			{
				this.audio.Play();
			}
			this.__n68aa2e2ee5dff96e3355e6c7();
		}

		/// <summary>
		/// Keys 1–3 spawn particle 10 pushed 10 units back on z, keys 4–7 use arns().pn, and any
		/// other key shows nothing.
		/// </summary>
		private void PlayExplosionEffect()
		{
			switch (this.weaponKey)
			{
			case "place_field_battery_1":
			case "place_field_battery_2":
			case "place_field_battery_3":
				BaseShurikenParticle explosionParticle = MonoBasicLevel.levelManager.arnt().zk(10, this.knf.position + new UnityEngine.Vector3(0f, 0f, -10f), 1);
				break;
			case "place_field_battery_4":
			case "place_field_battery_5":
			case "place_field_battery_6":
			case "place_field_battery_7":
				MonoBasicLevel.levelManager.arns().pn(this.knf.position);
				break;
			}
		}

		/// <summary>
		/// The base facing is inverted by this class's __n1f18d650d205d71d934c3646 override, and
		/// that result decides whether the new model keeps or negates its z scale.
		/// </summary>
		protected override void doFinishAttack()
		{
			// The position is read before Destroy, because knf belongs to the object about to be
			// replaced.
			UnityEngine.Vector3 position = this.knf.position;
			bool flag = base.__n1f18d650d205d71d934c3646();
			UnityEngine.Object.Destroy(this.knd);
			this.knd = UnityEngine.Object.Instantiate(MonoBasicLevel.levelManager.arnr().agvz(this.weaponIndex)) as UnityEngine.GameObject;
			this.kne = this.knd.animation;
			this.knf = this.knd.transform;
			TransformExtension.aoqt(this.knf, 0f);
			this.knf.position = position;
			TransformExtension.aopr(this.knf, position.z * LevelConstants.agxh);
			TransformExtension.aoqi(this.knf, flag ? this.knf.localScale.z : -this.knf.localScale.z);
			MonoBasicLevel.levelManager.arns().pn(this.knf.position);
			this.shadowObj = MonoBasicLevel.levelManager.arns().pl(this.knf, 0.8f, false, 1f, 0f, 2f);
			// From here on, the update runs the field timers and the radius and placement getters
			// see a placed battery.
			this.isPlaced = true;
			this.remainingTime = this.persistingTime;
			this.tickTimer = this.tickInterval;
			// Keys 4 and 5 always wait 2 s before the first tick, whatever their interval; later
			// ticks use tickInterval.
			if (this.weaponKey == "place_field_battery_4" || this.weaponKey == "place_field_battery_5")
			{
				this.tickTimer = 2f;
			}
			if (!AudioGeneralLogicV2.IsSoundMute())
			{
				this.placeSound.Play();
			}
			this.CreateFieldEffect();
		}

		/// <summary>
		/// Keys with no case leave fieldEffect null, and the cleanup override checks for that
		/// before stopping it.
		/// </summary>
		private void CreateFieldEffect()
		{
			switch (this.weaponKey)
			{
			case "place_field_battery_1":
			case "place_field_battery_2":
			case "place_field_battery_3":
				this.fieldEffect = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/HolyFieldArea")) as UnityEngine.GameObject).transform;
				this.fieldEffect.renderer.material.renderQueue = 3100;
				this.fieldEffect.Find("HolyFieldArea_SmallRay").renderer.material.renderQueue = 3100;
				// The aura gets queue 3099, one below the rest, so Unity renders it before the
				// rays and the field.
				this.fieldEffect.Find("HolyFieldArea_AuraCircle").renderer.material.renderQueue = 3100 - 1;
				this.fieldEffect.position = this.knf.position + new UnityEngine.Vector3(0f, 0f, 0.1f);
				break;
			case "place_field_battery_4":
			case "place_field_battery_5":
				this.fieldEffect = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/RailGun")) as UnityEngine.GameObject).transform;
				ShurikenParticleManager.zk(this.fieldEffect, 3100);
				this.fieldEffect.position = this.knf.position + new UnityEngine.Vector3(0f, -100f, 0.1f);
				this.fireSound = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/LastWorldFire")) as UnityEngine.GameObject).GetComponent<UnityEngine.AudioSource>();
				this.fireSound.loop = false;
				if (!AudioGeneralLogicV2.IsSoundMute())
				{
					this.fireSound.Play();
				}
				break;
			case "place_field_battery_6":
			case "place_field_battery_7":
				this.fieldEffect = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/Music3")) as UnityEngine.GameObject).transform;
				ShurikenParticleManager.zk(this.fieldEffect, 3100 - 2);
				this.fieldEffect.position = this.knf.position + new UnityEngine.Vector3(0f, 21f, 0.1f);
				break;
			}
		}

		public override void __nc555eab45d08845ae9f10d45()
		{
			base.__nc555eab45d08845ae9f10d45();
		}

		protected override void __n4e399d0536e9eb556ea05e7c()
		{
			base.__n4e399d0536e9eb556ea05e7c();
			if (this.isPlaced)
			{
				// While arpa returns true, both timers freeze, because the frame returns before
				// any deltaTime is subtracted.
				if (MonoBasicLevel.levelManager.arpa())
				{
					return;
				}
				if (this.hasAttackBoost && this.attackBoostEffect == null)
				{
					this.CreateAttackBoostEffect();
				}
				// With persistingTime 5 and interval 1, ticks fire near 1, 2, 3 and 4 s, and the
				// blast fires just after 5 s; the early return skips a tick in that same frame.
				if (this.remainingTime > 0)
				{
					this.remainingTime -= UnityEngine.Time.deltaTime;
					if (this.remainingTime < 0)
					{
						this.Explode();
						return;
					}
				}
				if (this.tickTimer >= 0)
				{
					this.tickTimer -= UnityEngine.Time.deltaTime;
					if (this.tickTimer < 0)
					{
						this.ApplyFieldSkills();
						// Frame time left over past zero is dropped, so each tick can land up to
						// one frame later than the interval.
						this.tickTimer = this.tickInterval;
					}
				}
			}
		}

		/// <summary>
		/// Clearing isFinalBlast makes tick queries use summonRange as the radius. Skill strings
		/// are handled in list order, unknown ones are skipped, and a repeated string runs again.
		/// </summary>
		public void ApplyFieldSkills()
		{
			this.isFinalBlast = false;
			foreach (string skillEff in this.weaponEffect.apne())
			{
				switch (skillEff)
				{
				case "light_field":
					InteractiveManager.nyy(this, new int[1] { this.owner.__ndbc1b4c900ffe48d575b5da5() }, new int[] { 39 });
					break;
				case "curse_field":
					int num1 = UnityEngine.Random.Range(0, Thrower_Battery_C.idolShootTypes.Length);
					InteractiveManager.nyy(this, EntityData.nvm(this.owner.IsAlly()), new int[] { Thrower_Battery_C.idolShootTypes[num1] });
					break;
				case "last_world":
					this.FireLastWorld();
					break;
				case "idol_summon":
					this.UpdateIdolSummon();
					break;
				}
			}
		}

		/// <summary>
		/// The owner first gets interaction 9 on its own entity, and then the summon flag is set by
		/// how far apart the two positions are on the x–z plane.
		/// </summary>
		private void UpdateIdolSummon()
		{
			InteractiveManager.nyy(this, new int[1]
			{
				this.owner.__ndbc1b4c900ffe48d575b5da5()
			}, new int[]
			{
				9
			});
			UnityEngine.Vector3 position = this.owner.__nbd4fc42a21f1f860a1030e6e();
			if (UnityEngine.Vector2.Distance(new UnityEngine.Vector2(position.x, this.owner.__nbd4fc42a21f1f860a1030e6e().z), new UnityEngine.Vector2(this.__nbd4fc42a21f1f860a1030e6e().x, this.__nbd4fc42a21f1f860a1030e6e().z)) < this.summonRange)
			{
				// tuq stays true only while the owner is within summonRange. ucr runs on each such
				// tick, but only when apph returns true.
				this.owner.tuq = true;
				if (this.owner.apph())
				{
					this.owner.ucr();
				}
			}
			else
			{
				this.owner.tuq = false;
			}
		}

		public void FireLastWorld()
		{
			UnityEngine.Vector3 crossoverPosition = this.__nbd4fc42a21f1f860a1030e6e() + new UnityEngine.Vector3(0f, 0f, 0f);
			float damageRate = this.weaponEffect.tgx();
			float attackParam = 0.3f;
			AttackData.AttackType attackType = AttackData.AttackType.Raging;
			BasicPlayer player = MonoBasicLevel.levelManager.arnl().arrm();
			// The owner's three stat bonuses multiply together, then the owner's boost scales
			// them. The stats are read from the player that arnl returns, not from owner.
			float hurtParam = this.maxDamage * (1 + player.tjj.value) * (1 + player.twd.value) * (1 + player.tvq.value) * (1 + this.owner.tpo.value * MonoBasicLevel.levelManager.arnr().agvw());
			// Example: maxDamage 100 with bonuses 0.1, 0.2, 0 and tpo 0 gives 100 × 1.1 × 1.2 =
			// 132, which the weaponEffect factor then scales.
			hurtParam *= this.weaponEffect.__n0b427acd4088d248408e38b3();
			// The high value is scaled again by tgw, and 0.7 of it is passed as a second damage
			// argument.
			float attackParam_high = this.weaponEffect.tgw() * hurtParam;
			MonoBasicLevel.levelManager.arnr().agvv(crossoverPosition, player, this.weaponEffect, new List<int>
			{
				1
			}, attackParam_high, 0f, damageRate, 0f, 0f, attackParam_high * 0.7f, 0f, 0f, attackParam, 0f, attackType, null);
		}

		/// <summary>
		/// Only placeSound's object is destroyed after a delay of its clip length; the other sounds
		/// are destroyed at once.
		/// </summary>
		public override void __n064b59039fc2d97b04d82933()
		{
			if (this.placeSound)
			{
				this.placeSound.Stop();
				UnityEngine.Object.Destroy(this.placeSound.gameObject, this.placeSound.clip.length);
				this.placeSound = null;
			}
			if (this.fireSound != null)
			{
				this.fireSound.Stop();
				UnityEngine.Object.Destroy(this.fireSound.gameObject);
				this.fireSound = null;
			}
			if (this.extraSound != null)
			{
				this.extraSound.Stop();
				UnityEngine.Object.Destroy(this.extraSound.gameObject);
				this.extraSound = null;
			}
			if (this.fieldEffect)
			{
				this.fieldEffect.particleSystem.Stop();
				float time = 0f;
				// Rail-gun fields for keys 4 and 5 are kept for 1 s after their particles stop,
				// while other fields are removed immediately.
				switch (this.weaponKey)
				{
				case "place_field_battery_4":
				case "place_field_battery_5":
					time = 1f;
					break;
				}
				UnityEngine.Object.Destroy(this.fieldEffect.gameObject, time);
				this.fieldEffect = null;
			}
			// Any idol_summon skill clears owner.tuq, so the owner does not keep the summon state
			// once the battery is gone.
			foreach (string skillEff in this.weaponEffect.apne())
			{
				if (skillEff == "idol_summon")
				{
					this.owner.tuq = false;
				}
			}
			base.__n064b59039fc2d97b04d82933();
		}

		public override void __n68aa2e2ee5dff96e3355e6c7()
		{
			base.__n68aa2e2ee5dff96e3355e6c7();
		}

		public override bool __n8cbe9b40a9caad8751f0d148()
		{
			return this.isPlaced;
		}

		/// <summary>
		/// doFinishAttack reads this inverted value to mirror the placed model.
		/// </summary>
		public override bool __n1f18d650d205d71d934c3646()
		{
			return !base.__n1f18d650d205d71d934c3646();
		}

		public override int __n2b4c342f5433ebe591a1da77()
		{
			if (this.isFinalBlast)
			{
				return (int)this.effectiveRadius;
			}
			else
			{
				return (int)this.summonRange;
			}
		}

		/// <summary>
		/// These fixed values are returned to the base, and several of the float getters pass
		/// through kxl.
		/// </summary>
		public override int __ne77b9a9ae9e30b0dbdb6f510()
		{
			return 50;
		}

		public override float __nd164c52bd61f51fbc290533b()
		{
			return 1f;
		}

		public override float __nae1a37cd03b1a14adcd21616()
		{
			return 0.4f;
		}

		public override float __n57589bce2c19b8f1fe68accf()
		{
			return this.kxl;
		}

		public override float __na54ea6ca6463b21207d1c74c()
		{
			return 1f;
		}

		public override float __n5692a83b2b71e9efce4fa23a()
		{
			return 0.3f;
		}

		public override float __n7b8cedd02dc269dabcb39249()
		{
			return this.kxl;
		}

		public override float __n7fac881506fcb40e1779538a()
		{
			return 1f;
		}

		public override float __nc7b99f1c681eaad2096f54c0()
		{
			return 0.8f;
		}

		public override float __n8f11b05da785e43e713d0377()
		{
			return this.kxl;
		}

		public override float __nd41ab920863795a707bd1797()
		{
			return 1f;
		}

		public override float __n7991e5727f4e5f4d6d8e679e()
		{
			return this.kxl;
		}

		/// <summary>
		/// Example: radius 200, target 50 away gives a factor of 1 − 50/200 = 0.75. With max 100
		/// and min 20, hurt is 80 × 0.75 + 20 = 80, and impact with edge 1 and centre 3 is 1 + 2 ×
		/// 0.75 = 2.5. A target past the radius clamps the factor to 0, which gives min damage and
		/// edge impact.
		/// </summary>
		public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision collision)
		{
			UnityEngine.Vector3 position = collision.__nbd4fc42a21f1f860a1030e6e();
			float x = position.x - this.knf.position.x;
			float z = position.z - this.knf.position.z;
			float num = UnityEngine.Mathf.Sqrt(x * x + z * z);
			float num2 = 1f - num / this.effectiveRadius;
			num2 = ((!(num2 < 0f)) ? num2 : 0f);
			// The owner's tpo raises damage in proportion to the level's agvw multiplier.
			float hurtParam = ((this.maxDamage - this.minDamage) * num2 + this.minDamage) * (1 + this.owner.tpo.value * MonoBasicLevel.levelManager.arnr().agvw());
			AttackData.AttackLevel attackLevel;
			if (this.isCritical)
			{
				// The critical multiplier is 2 plus owner.tly, floored at 1, so a negative tly can
				// shrink a crit to no bonus but never below normal damage.
				hurtParam = hurtParam * UnityEngine.Mathf.Max(1f, 2f + this.owner.tly.value);
				attackLevel = AttackData.AttackLevel.High;
			}
			else
			{
				attackLevel = AttackData.AttackLevel.Normal;
			}
			hurtParam *= this.weaponEffect.__n0b427acd4088d248408e38b3();
			// The direction flag is true when the target lies left of the battery on x, and the
			// angle comes from atan2 in the x–z plane.
			return DataLogicV2.abif(new AttackData(this.__n52b8ce9529783f5de541b487(), hurtParam, collision.__nbd4fc42a21f1f860a1030e6e().x - this.knf.position.x < 0f, true, this.edgeImpact + (this.centerImpact - this.edgeImpact) * num2, UnityEngine.Mathf.Atan2(position.z - this.knf.position.z, position.x - this.knf.position.x), DataLogicV2.abif(this.weaponIndex), DataLogicV2.aqxq(this.weaponIndex), DataLogicV2.aqxr(this.weaponIndex), AttackData.AttackRange.Melee, AttackData.AttackMode.Attack, attackLevel));
		}

		/// <summary>
		/// Ends the battery with the arns().pn effect and sound, without a critical roll, NPC scan
		/// or camera shake.
		/// </summary>
		public void __n1b9182302d3fd5a06d908f10()
		{
			MonoBasicLevel.levelManager.arns().pn(this.knf.position);
			if (!AudioGeneralLogicV2.IsSoundMute())
			{
				this.audio.Play();
			}
			this.__n68aa2e2ee5dff96e3355e6c7();
		}

		/// <summary>
		/// Parenting to knf keeps the effect on the placed model, 10 units forward on z and in
		/// render queue 3100.
		/// </summary>
		private void CreateAttackBoostEffect()
		{
			this.attackBoostEffect = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/AttackUp2Particle")) as UnityEngine.GameObject;
			this.attackBoostEffect.transform.parent = this.knf;
			this.attackBoostEffect.transform.localPosition = new UnityEngine.Vector3(0f, 0f, -10f);
			MonoBasicLevel.levelManager.arnj().agoq(this.attackBoostEffect, 3100);
		}
	}
}
