/*
 * Part of BasicPlayer that carries out what other entities do to the player and what the player's
 * own skills set off: taking hits, blocking, sanity changes, cached effect objects and timed
 * raids. Many entry points add a buff through tiu.jpd and are skipped when tio.arek() or apos() is
 * true. Some first look up an existing buff by number (39, 40, 58) and update it rather than add a
 * second one. Longer effects run as coroutines on levelManager.ahaj rather than on the player.
 * Several pairs share a field: ueb and the block check share uag, appg and ueg share tqn, and ued
 * and uee share tsp.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace QuavaVan
{
	public partial class BasicPlayer : IAttackerList, IAttackeeV2, IAttackerV2, IBackStabee, IBehitRegener, IBehitSummoner, IBlackFireBuffer, IBlackHolee, IBleedee, IBlindee, IBlocker, IChaosee, ICollision, IDeFragileDamagee, IDeWeakDamagee, IDeadlyPoisonee, IDirectRatioAttackee, IEntity, IFightingee, IFiree, IFragilee, IFreezee, IFreezer, IHaltee, IHealee, IIceBreakee, IIceShielder, IImmobilizee, IImmobilizer, IImprisonee, IIncAmmoee, ILightFieldee, ILightningBlocker, IMindRobee, IMortalStrikee, IProtectingee, IPullee, IRatioAttackee, ISanHealthee, ISanHitee, ISheepee, ISlowee, IStimulatee, ISummoner, ISuperConductorer, ISwordSwirler, IThunderee, IUntouchabler, IWeakee, IWeaponAbusee, IWeaponWeakee
	{
		/// <summary>
		/// Returns true on every path; when ubw() is true the hit is ignored and nothing below
		/// runs.
		/// </summary>
		public bool __nc745bff5807b8395268c224c(bool attackFromRight, float damage, float extraDamage, AttackData.AttackLevel level)
		{
			bool immune = ubw();
			bool result;
			if (immune)
			{
				result = true;
			}
			else
			{
				float baseDamage = damage;
				float damageRatio = __nd243d708714f4b44c7bcd4db();
				// Worked number: damage 100 with ratio 0.8, plus extraDamage 20 with apni() 0.5,
				// gives 80 + 10 = 90.
				float totalDamage = baseDamage * damageRatio + extraDamage * apni();
				bool fromRight = attackFromRight;
				bool facingRight = __n1f18d650d205d71d934c3646();
				// uda takes the damage only when the two side flags differ and isGuarding() is
				// true; every other case goes through uay.
				bool flag = fromRight != facingRight;
				if (flag && isGuarding())
				{
					uda(totalDamage);
				}
				else
				{
					uay(totalDamage);
				}
				// With GlobalVars.aul set, a total of 90 pops up as -90.00 at the player's
				// transform.
				bool showDamage = GlobalVars.aul;
				if (showDamage)
				{
					MonoGizmoManager gizmos = MonoGizmoManager.GetInstance();
					Vector3 position = tie.position;
					string text = "-" + totalDamage.ToString("F2");
					gizmos.PopupTextAtWorld(position, text);
				}
				uar(true);
				// Micro hits skip this block and leave tir, txn, tyu and tyv untouched. Any other
				// level calls tir, cancels txn when it exists and uac is set, sets tyu and adds
				// one to tyv.
				bool flag2 = level != AttackData.AttackLevel.Micro;
				if (flag2)
				{
					tir.__n09514b4ba93fc62f6abf4853();
					bool flag3 = this.txn != null && this.uac;
					if (flag3)
					{
						this.txn.Cancel();
					}
					tyu = true;
					tyv++;
				}
				// Tested after the damage has gone through, so when tio.arek() is then true, ubr()
				// runs in the same call.
				bool dead = tio.arek();
				if (dead)
				{
					ubr();
				}
				result = true;
			}
			return result;
		}

		public bool __nd2b626dae0c97499d0cc2bdc()
		{
			return tiu.jqc();
		}

		public void __n57a811f1ed181bb2fd2786c1(float duration, bool flag2)
		{
			// No ImprisonBuff is added while apos() or ubw() is true.
			bool flag = this.apos() || this.ubw();
			if (!flag)
			{
				bool added = tiu.jpd(new ImprisonBuff(this, duration, flag2));
			}
		}

		public void __n0bc113ed7cda3d8c3e1f05e8(float amount)
		{
			// Nothing happens when the level has no SanManager. This method passes amount as given
			// and the next one negates it, so 5 here and -5 there both change sanity by +5.
			SanManager sanManager = MonoBasicLevel.levelManager.GetSanManager();
			bool flag = sanManager != null;
			if (flag)
			{
				sanManager.ChangeSan(amount);
			}
		}

		public void __n7845cbb5ec4799754c2dc06c(float amount)
		{
			SanManager sanManager = MonoBasicLevel.levelManager.GetSanManager();
			bool flag = sanManager != null;
			if (flag)
			{
				sanManager.ChangeSan(-amount);
			}
		}

		public void __n08c43fd39599ef0e88b68885(float duration, float force, Vector3 target, float range)
		{
			// The PullBuff is skipped while tio.arek() is true.
			bool flag = tio.arek();
			if (!flag)
			{
				bool added = tiu.jpd(new PullBuff(this, duration, force, target, range));
			}
		}

		public void ueb()
		{
			// 0 lies inside any positive block window, so right after this the check below can
			// succeed.
			uag.value = 0f;
		}

		public bool __n0473cd25797cf73bdd04c61a(bool frontal, float blockWindow)
		{
			// The window test runs when tpg is set or the attack is not frontal. It succeeds only
			// for 0 <= uag.value < blockWindow. With blockWindow 0.2, uag 0.1 adds a
			// BlockCounterBuff and returns true, while uag 0.3 or a negative uag returns false. A
			// blockWindow of 0 or less never succeeds.
			bool flag = tpg || !frontal;
			if (flag)
			{
				bool flag2 = this.uag.value >= 0f;
				if (flag2)
				{
					bool flag3 = this.uag.value < blockWindow;
					if (flag3)
					{
						bool added = tiu.jpd(new BlockCounterBuff(this));
						return true;
					}
				}
			}
			return false;
		}

		public void __nf14d0b72b8bd9edd441c881b()
		{
			// The particles always play; the uaf AudioSource plays only when sound is not muted.
			this.uae.particleSystem.Play();
			bool flag = !AudioGeneralLogicV2.IsSoundMute();
			if (flag)
			{
				this.uaf.Play();
			}
		}

		public bool __ne8822f532ae9349b2b5743c4(ICollision other)
		{
			// True when other lies on the side the player faces: to the right when
			// __n1f18d650d205d71d934c3646() is true, to the left otherwise. Equal x gives false
			// either way.
			bool flag = __n1f18d650d205d71d934c3646();
			bool result;
			if (flag)
			{
				Vector3 otherPosition = other.__nbd4fc42a21f1f860a1030e6e();
				result = (otherPosition.x > tie.position.x);
			}
			else
			{
				Vector3 otherPosition = other.__nbd4fc42a21f1f860a1030e6e();
				result = (otherPosition.x < tie.position.x);
			}
			return result;
		}

		public bool apps()
		{
			return MonoBasicLevel.levelManager.arnl().ahgm(this);
		}

		public void __n4b2871da34670fde248604e0()
		{
			// Passes the fixed values 27 and 1, with a point 100 units above the player's
			// transform, to arnt().zk.
			MonoBasicLevel.levelManager.arnt().zk(27, tie.position + new Vector3(0f, 100f, 0f), 1);
		}

		public void ubb(float duration)
		{
			// Debuffs go first. Then each of three states whose check holds is undone: apph by
			// ucr, appj by uct, appk by Mobilize. Only then is the PurifyBuff added.
			tiu.RemoveDebuffs();
			bool flag = apph();
			if (flag)
			{
				ucr();
			}
			bool flag2 = appj();
			if (flag2)
			{
				uct();
			}
			bool flag3 = appk();
			if (flag3)
			{
				Mobilize();
			}
			bool added = tiu.jpd(new PurifyBuff(duration, this));
		}

		public bool uec()
		{
			// Tests the same four conditions that ubb clears, so true means ubb would have
			// something to remove.
			return tiu.HasDebuff() || apph() || appj() || appk();
		}

		public void __n835caae41adc78fb8fd05768(float ratio)
		{
			// Buff number 39 is looked up first, so a second weakening feeds its ratio to the
			// existing WeakenWeaponBuff through kho instead of adding another.
			BaseBuff buff = tiu.jpd(39);
			bool flag = buff == null;
			if (flag)
			{
				bool added = tiu.jpd(new WeakenWeaponBuff(ratio, this));
			}
			else
			{
				(buff as WeakenWeaponBuff).kho(ratio);
			}
		}

		public float appy(int weapon)
		{
			BaseBuff buff = tiu.jpd(39);
			bool flag = buff != null;
			float result;
			if (flag)
			{
				// Without that buff the result is 1, so a caller that multiplies by it keeps its
				// value.
				result = (buff as WeakenWeaponBuff).kho((WeaponButtonID)weapon);
			}
			else
			{
				result = 1f;
			}
			return result;
		}

		public void __n0dd16990a6bfdafcbce408f4(float ratio, float duration)
		{
			// Same lookup with buff number 40. An existing AbuseWeaponBuff only receives the new
			// ratio through jyl, and duration is used only when a new buff is created.
			BaseBuff buff = tiu.jpd(40);
			bool flag = buff == null;
			if (flag)
			{
				tiu.jpd(new AbuseWeaponBuff(ratio, duration, this));
			}
			else
			{
				(buff as AbuseWeaponBuff).jyl(ratio);
			}
		}

		public bool appu()
		{
			return tiu.jpr();
		}

		public void uat(int weapon)
		{
			// Does nothing when buff number 40 is absent.
			BaseBuff buff = tiu.jpd(40);
			bool flag = buff != null;
			if (flag)
			{
				(buff as AbuseWeaponBuff).jyl((WeaponButtonID)weapon);
			}
		}

		public int __nb03d131b284ae9559b9c9434()
		{
			return tsb.value;
		}

		public int __n1d2e36c0b4cdd850e7b387b3()
		{
			return 16;
		}

		public int __n2fa1b377bf67309f65e5e7bc()
		{
			return tox.value;
		}

		public float __n9fb9d223021739797a567e44()
		{
			return toy.value;
		}

		public bool ued()
		{
			// ued is true once tsp is at or below 0. uee reloads tsp from tso, so ued stays false
			// until tsp is brought down again.
			return tsp <= 0f;
		}

		public void uee()
		{
			tsp = tso.value;
		}

		public void uap(string path, bool visible, Action<GameObject> setup)
		{
			GameObject effect = null;
			// uah caches one effect object per asset path. A cached entry that is null, including
			// a destroyed Unity object, which compares equal to null, is rebuilt and written back
			// under the same key.
			bool flag = uah.ContainsKey(path);
			if (flag)
			{
				effect = uah[path];
			}
			bool flag2 = effect == null;
			if (flag2)
			{
				// When setup is given it replaces the default placement. Otherwise the effect is
				// parented to tie at local zero and agoq receives 3100.
				effect = (Object.Instantiate(AssetBundleManager.abl().apbh(path)) as GameObject);
				bool flag3 = setup != null;
				if (flag3)
				{
					setup(effect);
				}
				else
				{
					effect.transform.parent = tie;
					effect.transform.localPosition = Vector3.zero;
					MonoBasicLevel.levelManager.arnj().agoq(effect, 3100);
				}
				bool flag4 = uah.ContainsKey(path);
				if (flag4)
				{
					uah[path] = effect;
				}
				else
				{
					uah.Add(path, effect);
				}
			}
			// Visibility is applied on every call, whether the object was just built or came from
			// the cache.
			MonoBasicLevel.levelManager.arnj().agoq(effect, visible);
		}

		public void uef(float damage, float radius)
		{
			// With these values the raid lasts 0.5 × (6 + 1) = 3.5 s, and bombs land up to 300
			// units either side of the player along x.
			int waves = 6;
			float interval = 0.5f;
			int range = 300;
			Coroutine coroutine = MonoBasicLevel.levelManager.ahaj.StartCoroutine(this.AweBombRaid(waves, interval, (float)range, damage, radius));
		}

		private IEnumerator AweBombRaid(int waves, float interval, float range, float damage, float radius)
		{
			float remaining = interval * (float)(waves + 1);
			float countdown = interval;
			// The centre is taken once, so every bomb falls around where the player stood when the
			// raid began.
			Vector3 center = this.__nbd4fc42a21f1f860a1030e6e();
			AudioSource sound = null;
			// The sound exists only when not muted; the null check after the loop covers the muted
			// case.
			bool flag = !AudioGeneralLogicV2.IsSoundMute();
			if (flag)
			{
				sound = (Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/AweBombPlane")) as GameObject).GetComponent<AudioSource>();
				sound.loop = false;
				sound.Play();
			}
			GameObject plane = (Object.Instantiate(AssetBundleManager.abl().apbh("DynamicObject/AweBombPlane")) as GameObject);
			TransformExtension.aopz(plane.transform, MonoBasicLevel.levelManager.aron());
			TransformExtension.aoqb(plane.transform, (MonoBasicLevel.levelManager.arof() + MonoBasicLevel.levelManager.aroh()) / 2);
			TransformExtension.aoqa(plane.transform, plane.transform.position.z * LevelConstants.agxh);
			while (remaining > 0f)
			{
				remaining -= Time.deltaTime;
				countdown -= Time.deltaTime;
				// countdown is reset to interval rather than carried over, so each bomb slips by
				// up to a frame and the count dropped over the 3.5 s depends on frame timing. A
				// bomb can still drop in the frame where remaining passes 0.
				bool flag2 = countdown < 0f;
				if (flag2)
				{
					countdown = interval;
					float bombX = center.x + UnityEngine.Random.Range(-range, range);
					// z stays within 0.8 × range of the centre and inside arof()..aroh(). With
					// centre z 100 and range 300 the span is -140..340 before that clamp.
					float bombZ = UnityEngine.Random.Range(Mathf.Max((float)MonoBasicLevel.levelManager.arof(), center.z - range * 0.8f), Mathf.Min((float)MonoBasicLevel.levelManager.aroh(), center.z + range * 0.8f));
					AweBomb bomb = MonoBasicLevel.levelManager.arnr().agvv(this, (int)bombX, (int)bombZ, damage, radius);
				}
				yield return null;
			}
			// The sound and the plane are destroyed once the loop ends.
			bool flag3 = sound != null;
			if (flag3)
			{
				Object.Destroy(sound.gameObject);
			}
			bool flag4 = plane != null;
			if (flag4)
			{
				Object.Destroy(plane);
			}
		}

		public float appg()
		{
			float amount = 0f;
			// An amount is reported only when tqk.value > 0 and tqn <= 0. With apnx() 1000, tqk
			// 0.1 and tql 50 it is min(100, 50) = 50; otherwise it is 0.
			bool flag = tqk.value > 0f;
			if (flag)
			{
				bool flag2 = tqn <= 0f;
				if (flag2)
				{
					amount = Mathf.Min(apnx() * tqk.value, tql.value);
				}
			}
			return amount;
		}

		public void ueg()
		{
			// Same two conditions as appg. Reloading tqn from tqm makes appg return 0 until tqn is
			// back at or below 0.
			bool flag = tqk.value > 0f;
			if (flag)
			{
				bool flag2 = tqn <= 0f;
				if (flag2)
				{
					tqn = tqm.value;
				}
			}
		}

		public void ueh(float ratio, float duration)
		{
			bool added = tiu.jpd(new DodgeUpBuffer(this, ratio, duration));
		}

		public bool appw()
		{
			return tiu.HasBuff(58);
		}

		public void uei(float ratio, float duration)
		{
			// The cast yields null when buff 58 is missing or of another type, and then nothing
			// changes; appw tests the same buff number.
			DodgeUpBuffer buffer = tiu.jpd(58) as DodgeUpBuffer;
			bool flag = buffer != null;
			if (flag)
			{
				buffer.kao(ratio, duration);
			}
		}

		public void uej(float ratio, float duration)
		{
			bool added = tiu.jpd(new HPIncreaseDownBuff(this, ratio, duration));
		}

		public float appi()
		{
			return tss;
		}

		public void __nff195b3d9f51c9bacaeff317()
		{
			// appi reads the tss set here.
			tst = tsr.value;
			tss = tsq.value;
		}

		public void __n0d95dedc99951bc847fe9999(float ratio, float duration)
		{
			// Skipped while tio.arek() is true, as are the poison, critical, holy shield and
			// magnet buffs below.
			bool flag = tio.arek();
			if (!flag)
			{
				tiu.jpd(new MortalStrikeBuff(this, ratio, duration));
			}
		}

		public void __n373f49926f195fbfd091394b(float damage, float duration, IEntity source)
		{
			bool flag = tio.arek();
			if (!flag)
			{
				bool added = tiu.jpd(new DeadlyPoisonBuff(this, damage, duration, source));
			}
		}

		public void uek(float ratio, float duration)
		{
			bool flag = tio.arek();
			if (!flag)
			{
				tiu.jpd(new PetCriticalUpBuffer(this, ratio, duration));
			}
		}

		/// <summary>How far around the player a pet's death mark reaches, and how long the player's share of a
		/// pet's spread lasts; placeholder values (no table of the pets' marks is known).</summary>
		private const float DEATH_MARK_RANGE = 600f;
		private const float SPREAD_EFFECT_TIME = 5f;

		/// <summary>A pet's death mark on the player's opponents within its reach: each is marked now and, once
		/// the given time has run, takes the given damage as the player's hit if it is still there.</summary>
		public void applyDeathMark(float duration, float damage)
		{
			Vector3 center = __nbd4fc42a21f1f860a1030e6e();
			// Targets are fixed now, at mark time, from the camp EntityData.nvl(IsAlly()) gives
			// within DEATH_MARK_RANGE. Anything entering the area later is not hit.
			List<ICollision> marked = CollisionManager.kjs(center.x, center.z, EntityData.nvl(IsAlly()), DEATH_MARK_RANGE);
			// The delay runs on levelManager.ahaj, not on the player.
			MonoBasicLevel.levelManager.ahaj.StartCoroutine(DeathMarkFall(marked, duration, damage));
		}

		private IEnumerator DeathMarkFall(List<ICollision> marked, float duration, float damage)
		{
			// WaitForSeconds uses scaled time, so a slowed game lengthens the delay.
			yield return new WaitForSeconds(duration);
			for (int i = 0; i < marked.Count; i++)
			{
				// Entries that do not implement IAttackeeV2 are skipped.
				IAttackeeV2 target = marked[i] as IAttackeeV2;
				if (target != null && marked[i].__ne7cf46a078fed4fafd0b5e3a())
				{
					// The side is measured at the moment of the hit from both current positions,
					// not from where they stood when marked.
					bool fromLeft = target.__nbd4fc42a21f1f860a1030e6e().x < __nbd4fc42a21f1f860a1030e6e().x;
					target.__nccbc7e295b64b8522d1a9776(this, new AttackData(this, damage, fromLeft, true, 0f, 0f, AttackData.AttackFeature.EMPTY, AttackData.AttackType.Damage, AttackData.AttackSource.Skill, AttackData.AttackRange.SMALL, AttackData.AttackMode.SINGLE, AttackData.AttackLevel.Normal));
				}
			}
		}

		/// <summary>The player's share of a pet's spread: its critical chance rises by the given ratio for a while.</summary>
		public void applySpreadEffect(float ratio)
		{
			// Goes through uek, so nothing is added while tio.arek() is true.
			uek(ratio, SPREAD_EFFECT_TIME);
		}

		/// <summary>A pet's bonus to the player: the holy shield for the given seconds.</summary>
		public void applySpBonus(float duration)
		{
			ubc(duration);
		}

		public void ubc(float duration)
		{
			bool flag = tio.arek();
			if (!flag)
			{
				tiu.jpd(new HolyShieldBuff(this, duration));
			}
		}

		/// <summary>
		/// The notice of a gun left dry: after three trigger pulls with no ammo and nothing to pay
		/// a shot with, the level's HUD shows its warning hint.
		/// </summary>
		public void ubc()
		{
			MonoBasicLevel.levelManager.arnj().ShowWarningHint();
		}

		/// <summary>The frosty armor the player carries, if any; none unless one is given.</summary>
		private FrostyArmorAbility frostyArmorAbility;

		public FrostyArmorAbility FrostyArmorAbility()
		{
			return frostyArmorAbility;
		}

		/// <summary>The reach the player's rockets add to their explosion; placeholder value: no costume or passive property of this version's tables sets it, so it keeps its starting 0.</summary>
		public SafeFloat burnDurationBonus = new SafeFloat(0f);

		/// <summary>
		/// Puts the frosty armor on the player (a weapon's frosty_armor effect): the armor's
		/// reduction ratio and time, then its coldness and blast damage, in the buff's order.
		/// </summary>
		public void AddFrostArmor(float ratio, float duration, float coldness, float damage)
		{
			// Unlike the neighbouring buffs, this one is gated by apos() rather than tio.arek().
			if (!apos())
			{
				tiu.jpd(new FrostyArmorBuff(this, ratio, duration, coldness, damage));
			}
		}

		public bool appx()
		{
			return tiu.jqh();
		}

		public void ubd(float duration)
		{
			bool flag = tio.arek();
			if (!flag)
			{
				tiu.jpd(new MagnetBuff(this, duration));
			}
		}

		public bool uca()
		{
			return tiu.jqi();
		}

		public void uar(Vector3 position)
		{
			MonoBasicLevel.levelManager.arns().qb(position);
		}

		/// <summary>
		/// The money the player holds in a run, as a run barrier sets it.
		/// </summary>
		private int money;

		public void SetMoney(int money)
		{
			this.money = money;
		}

		public int apnt()
		{
			DynamicObjectManager manager = MonoBasicLevel.levelManager.arnr();
			// Counts dynamic objects whose type is the single code in this array and whose camp
			// matches the player's.
			int[] types = new int[]
			{
				536891392
			};
			int camp = __nce43ee4403938454977cd110();
			int count = manager.agvv(types, camp).Count;
			return count;
		}

		/// <summary>
		/// Brings the weapon in hand out again at the player's place, as the player does when it is
		/// made, and tells the weapon listeners. Its stats stay applied once (Activate is not run again).
		/// </summary>
		public void ActiveWeapon()
		{
			// Enter runs first, so the id handed to OnWeaponStateChanged is read after the state
			// has entered.
			this.curState.Enter(this.trans.position, this.IsEnterWithAnimation());
			this.OnWeaponStateChanged(this.curState.GetWeaponId());
		}
	}
}
