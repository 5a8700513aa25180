/*
 * Runs a ground enemy that walks toward a target, charges and dashes at it from mid range, and
 * closes in for a timed melee strike, driven by a state machine in odp. The constructor sets the
 * tuning fields, picks one of three death animations at random, runs base setup through ogc, and
 * then resets per-life state. __nca6c6588fa01171b20074034 chooses animations for the current
 * state, and __n4e399d0536e9eb556ea05e7c advances the logic. UpdateMovement manages the dash
 * cooldown, charge and latched target, and __nbbd1748549b34a7a5d455ebf moves straight at the
 * target and strikes through __n1151f11ed415c0ac26da23db. A z value of -10000 in dashTarget marks
 * that no dash target is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace QuavaVan
{
	public class NPC_30 : BaseNPC
	{
		/// <summary>
		/// The state-2 animation plays oax slot 4 early in each loop of the attack clip.
		/// </summary>
		protected const int IDX_DASH_SOUND = 4;
		protected const float FLAMING_INTERVAL_MIN = 0.1f;
		protected const float FLAMING_INTERVAL_MAX = 5f;
		protected const float FLAMING_STATE_CHANGE_INTERVAL = 0.2f;
		protected int npcType;
		protected string runAnim;
		protected string hitAnim;
		protected string attackAnim;
		protected string dieAnim;
		protected string specialDieAnim;
		protected string bornAnim;
		protected string dashAnim;
		protected float attackCooldown;
		/// <summary>
		/// The first material's queue is captured at reset and written back when the born state
		/// ends.
		/// </summary>
		protected int renderQueue;
		protected float dashCooldown;
		/// <summary>
		/// Only z is tested; -10000 means no target, and any other value means a dash target is
		/// latched.
		/// </summary>
		protected Vector3 dashTarget;
		/// <summary>
		/// Counts down from dashChargeTime while dash conditions hold. The target is latched once
		/// it goes negative.
		/// </summary>
		protected float dashCharge;
		protected float attackInterval;
		protected float dashMinDistance;
		protected float dashRangeMin;
		protected float dashRangeMax;
		protected float dashInterval;
		protected float dashChargeTime;
		protected float dashSpeed;
		protected float dashInitialDelay;
		/// <summary>
		/// Random 0–5 s timer; when it expires, state 1 calls odx.kji(2) and draws a new time.
		/// </summary>
		protected float idleActionTimer;
		protected bool dashFlag;
		/// <summary>
		/// Holds dashCharge as it was before the current frame's decrement.
		/// </summary>
		protected float lastDashCharge;
		public NPC_30(GameObject gameObject, int id, int group, bool skipBorn, int index, List<int> listA, List<int> listB, List<int> listC, List<int> listD, List<int> listE, bool flagA, bool flagB, int option)
		{
			int lv_id = MonoBasicLevel.levelManager.aroz();
			this.npcType = 805307392;
			this.runAnim = "NPC_30Run";
			this.hitAnim = "NPC_30Hit";
			this.attackAnim = "NPC_30BigAttack";
			// Gives a 10% chance of Die_3 and 45% each for Die_2 and Die_1; for example, a value
			// of 0.3 selects Die_2.
			float value = UnityEngine.Random.value;
			if (value < 0.1f)
			{
				this.dieAnim = "NPC_30Die_3";
			}
			else if (value < 0.55)
			{
				this.dieAnim = "NPC_30Die_2";
			}
			else
			{
				this.dieAnim = "NPC_30Die_1";
			}
			// Replaces dieAnim at death when oem is true.
			this.specialDieAnim = "NPC_30Die_2";
			this.bornAnim = "NPC_30Born";
			this.dashAnim = "NPC_30Dash";
			this.oba = 60;
			this.obb = NPC_30_Data.dvz(lv_id);
			this.obc = 100;
			this.obd = 43f;
			this.obe = 33f;
			this.obf = 120f;
			this.obg = 1f;
			this.obh = 866f;
			this.obm = NPC_30_Data.apeg(lv_id);
			this.odi = 0.2f;
			this.odf = 95f;
			this.odj = 85f;
			this.odk = 105f;
			this.ode = 0.8f;
			this.odl = 1500f;
			this.odm = NPC_30_Data.dwa(lv_id);
			this.attackInterval = 2f;
			this.dashMinDistance = 45f;
			this.dashRangeMin = 120f;
			this.dashRangeMax = 430f;
			this.dashInterval = 5f;
			this.dashChargeTime = 0.5f;
			this.dashSpeed = 1500f;
			this.dashInitialDelay = 3f;
			this.odn = NPC_30_Data.dwb(lv_id);
			// Base setup runs before the unique check and before the reset call that copies
			// dashInitialDelay into dashCooldown.
			this.ogc(gameObject, 805307392, id, group, index, listA, listB, listC, listD, listE, flagA, flagB, option);
			if (this.__nd06c8c4e25bc1b0d9a54de5e())
			{
				// For a unique NPC, UniqueNPCData entries indexed by ofb replace the dash interval
				// and first delay.
				this.dashInterval = UniqueNPCData.iws[this.ofb];
				this.dashInitialDelay = UniqueNPCData.iwt[this.ofb];
			}
			AudioSource component = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/SwordWave"))).GetComponent<AudioSource>();
			component.loop = false;
			this.oax.Add(component);
			// Runs last so that the cooldowns pick up any replaced unique values.
			this.__naf6e7a8f6997348343d9e0e7(skipBorn);
		}

		protected NPC_30()
		{
		}

		/// <summary>
		/// Read accessors for dash tuning; the rer overloads further down write dashCharge,
		/// dashTarget and dashFlag.
		/// </summary>
		public float rer()
		{
			return this.dashChargeTime;
		}

		public float res()
		{
			return this.dashSpeed;
		}

		protected void InitNPC(GameObject gameObject, int type, int id, int group, int index, List<int> listA, List<int> listB, List<int> listC, List<int> listD, List<int> listE, bool flagA, bool flagB, int option)
		{
			this.ogc(gameObject, type, id, group, index, listA, listB, listC, listD, listE, flagA, flagB, option);
		}

		/// <summary>
		/// Run speed is obe / obd, scaled down for unique NPCs: 33 / 43 ≈ 0.767, times 0.769 ≈
		/// 0.59. The hit clip plays once, additively on layer 3, so it overlays locomotion. The die
		/// and born clips clamp forever and hold their last frame.
		/// </summary>
		public override void __n30f3eb204192f8496e6b3b83()
		{
			this.oaq.wrapMode = WrapMode.Loop;
			AnimationState obj = this.oaq[this.runAnim];
			float num = this.obe / this.obd;
			float num2;
			if (this.__nd06c8c4e25bc1b0d9a54de5e())
			{
				num2 = 0.7692308f;
			}
			else
			{
				num2 = 1f;
			}
			obj.speed = num * num2;
			this.oaq[this.dashAnim].speed = 1.4f;
			this.oaq[this.hitAnim].layer = 3;
			this.oaq[this.hitAnim].blendMode = AnimationBlendMode.Additive;
			this.oaq[this.hitAnim].weight = 1f;
			this.oaq[this.hitAnim].wrapMode = WrapMode.Once;
			this.oaq[this.hitAnim].speed = 1f;
			this.oaq[this.dieAnim].speed = 1.2f;
			this.oaq[this.dieAnim].wrapMode = WrapMode.ClampForever;
			this.oaq[this.bornAnim].wrapMode = WrapMode.ClampForever;
		}

		/// <summary>
		/// Starts in born state 0 with timer odo[0], or goes straight to state 1 when skipBorn is
		/// set. The dash starts with no target, a full charge, and dashInitialDelay before its
		/// first attempt.
		/// </summary>
		protected override void __naf6e7a8f6997348343d9e0e7(bool skipBorn)
		{
			this.odt = 0f;
			this.odu = 0f;
			this.__n30f3eb204192f8496e6b3b83();
			this.odg = 0f;
			this.odh = false;
			this.attackCooldown = this.attackInterval;
			this.renderQueue = this.__n5aed7c4675fb4d97c356f668().materials[0].renderQueue;
			this.odr = 0f;
			this.ods = 0f;
			if (!skipBorn)
			{
				this.odp = 0;
				this.odq = this.odo[0];
				this.__n1b47e3acf9cd496936430df4();
			}
			else
			{
				this.odp = 1;
			}
			this.idleActionTimer = UnityEngine.Random.value * 5f;
			this.dashCooldown = this.dashInitialDelay;
			this.dashCharge = this.dashChargeTime;
			this.dashTarget.z = -10000f;
			this.dashFlag = false;
		}

		protected override void __nca6c6588fa01171b20074034()
		{
			switch (this.odp)
			{
			case 0:
				this.oaq.CrossFade(this.bornAnim);
				break;
			case 1:
				// Locomotion clips are chosen only when the first check is false or the second is
				// true.
				if (!this.__naa891924644baa2b5f8d6179() || this.__n9cf3dfc3c7e7762c2089883a())
				{
					if (this.dashTarget.z == -10000f)
					{
						// When NPC_30_Data.dvm is set, a partly spent charge shows the dash clip
						// slowed to 0.4 as a wind-up. A latched target plays the dash clip at 1.4.
						if (NPC_30_Data.dvm)
						{
							if (this.dashCharge > 0f && this.dashCharge < this.dashChargeTime)
							{
								this.oaq.CrossFade(this.dashAnim);
								this.oaq[this.dashAnim].speed = 0.4f;
							}
							else
							{
								this.oaq.CrossFade(this.runAnim);
							}
						}
						else
						{
							this.oaq.CrossFade(this.runAnim);
						}
					}
					else
					{
						this.oaq.CrossFade(this.dashAnim);
						this.oaq[this.dashAnim].speed = 1.4f;
					}
				}
				if (this.idleActionTimer >= 0.0)
				{
					this.idleActionTimer -= Time.deltaTime;
				}
				// The hit clip is additive, so it plays over whichever locomotion clip was chosen
				// above.
				if (this.oaz)
				{
					this.oaq.Play(this.hitAnim);
					this.odx.kji(3);
				}
				if (this.idleActionTimer < 0.0)
				{
					this.idleActionTimer = UnityEngine.Random.value * 5f;
					this.odx.kji(2);
				}
				break;
			case 2:
			{
				this.oaq.CrossFade(this.attackAnim, 0.1f);
				// num counts completed loops and num2 is the time within the current loop. With
				// time 2.65 and length 1.0, num is 2 and num2 is 0.65, so the sound fires only
				// when num2 is between 0.1 and 0.2.
				int num = (int)(this.oaq[this.attackAnim].time / this.oaq[this.attackAnim].length);
				float num2 = this.oaq[this.attackAnim].time - this.oaq[this.attackAnim].length * num;
				if (num2 > 0.1f && num2 < 0.2f && !this.oax[4].isPlaying)
				{
					this.__n8f6314042f2a1bd8faa382a8(4, false);
				}
				break;
			}
			case 3:
				// The death clip starts only while __n988af319139bfea146ca2abd is false.
				if (!this.__n988af319139bfea146ca2abd())
				{
					if (this.oem)
					{
						this.dieAnim = this.specialDieAnim;
					}
					this.oaq.Play(this.dieAnim);
					this.odx.kji(4);
				}
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
		}

		protected override void __n4e399d0536e9eb556ea05e7c()
		{
			switch (this.odp)
			{
			case 0:
				// Plays slot 1 only on the first frame, while odq still equals odo[0].
				if (this.odq == this.odo[0])
				{
					this.__n8f6314042f2a1bd8faa382a8(1, false);
				}
				this.odq -= Time.deltaTime;
				if (this.odq <= 0f)
				{
					this.__n5aed7c4675fb4d97c356f668().materials[0].renderQueue = this.renderQueue;
					this.odp = 1;
				}
				break;
			case 1:
				this.attackCooldown -= Time.deltaTime;
				this.apjh();
				this.UpdateMovement();
				if (!this.__n05646391b345038aa5330b36())
				{
					if (!this.__n25537ca1b3e6d7e7066c7690())
					{
						if (!this.__n4e94a349ac855273f3075374())
						{
							// An attack needs __na3dd7964fff3953d5db8b671 to be true and the
							// cooldown to be below zero. It is skipped when
							// __n025988bb70dbf30b6dc64ff8 is true and the target matches mask
							// 1073741824. Starting an attack cancels any dash by clearing the
							// target and reloading the dash cooldown and charge.
							if (this.__na3dd7964fff3953d5db8b671() && this.attackCooldown < 0f)
							{
								if (!this.__n025988bb70dbf30b6dc64ff8() || !EntityClassifier.MatchAssignation((this.odv as ICollision).__ndbc1b4c900ffe48d575b5da5(), 1073741824))
								{
									this.dashTarget.z = -10000f;
									this.dashCooldown = this.dashInterval;
									this.dashCharge = this.dashChargeTime;
									this.odp = 2;
									this.odq = this.odo[2];
								}
							}
						}
					}
				}
				break;
			case 2:
				this.__nbbd1748549b34a7a5d455ebf();
				break;
			case 3:
				this.__ne07b7ccc462a059149c33aed();
				this.odq -= Time.deltaTime;
				// Once odq falls to 0.72 or below, oav.aozw(6) is called whenever oav.aozx()
				// reports false.
				if (this.odq <= 0.72f && !this.oav.aozx())
				{
					this.oav.aozw(6);
				}
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
		}

		/// <summary>
		/// Has two phases. The approach moves along the normalized xz direction at odl (1500) units
		/// per second. When the z-scaled distance falls below odj (85) plus the target's
		/// __n452ba1ddef80246c48be7690 value, a 0.2 s odi delay is armed. The strike phase keeps
		/// turning toward the target, then hits, reloads attackCooldown, and returns to state 1
		/// unless oay.arek() is true.
		/// </summary>
		protected override void __nbbd1748549b34a7a5d455ebf()
		{
			if (!this.HasMoveTarget())
			{
				return;
			}
			Vector3 v = this.odv.__nbd4fc42a21f1f860a1030e6e();
			if (this.odh)
			{
				float num = v.x - this.oar.position.x;
				// The sign of localScale.x is treated as facing: when it points away from the
				// target's side, aoqi is called with the z scale, negated when the target is on
				// the positive side.
				if (num > 0f && this.oar.localScale.x > 0f)
				{
					this.oar.aoqi(-this.oar.localScale.z);
				}
				else if (num < 0f && this.oar.localScale.x < 0f)
				{
					this.oar.aoqi(this.oar.localScale.z);
				}
				this.odg -= Time.deltaTime;
				if (this.odg <= 0f)
				{
					this.__nc62eb9f702c5de92c10120f5();
					this.odg = this.odi;
					this.__n1151f11ed415c0ac26da23db();
					this.__n48a107005a3501ec9657e995();
					this.odh = false;
					this.odg = 0f;
					this.attackCooldown = this.attackInterval;
					if (!this.oay.arek())
					{
						this.odp = 1;
						this.odq = this.odo[1];
					}
				}
			}
			else
			{
				Vector2 normalized = new Vector2(v.x - this.oar.position.x, v.z - this.oar.position.z).normalized;
				float num = normalized.x * this.odl * Time.deltaTime;
				float num2 = normalized.y * this.odl * Time.deltaTime;
				// y is derived from the new z through LevelConstants.agxh, not moved
				// independently.
				this.oar.position = new Vector3(this.oar.position.x + num, (this.oar.position.z + num2) * LevelConstants.agxh, this.oar.position.z + num2);
				if (Vector2.Distance(new Vector2(0f, 0f), new Vector2(v.x - this.oar.position.x, (v.z - this.oar.position.z) * this.ode)) < this.odj + this.odv.__n452ba1ddef80246c48be7690())
				{
					this.odh = true;
					this.odg = this.odi;
					this.attackCooldown = 0f;
				}
			}
		}

		/// <summary>
		/// Returns early, with no movement, when __na55d69c8253f3bee6326d2ea is true or when the
		/// destination is within dashMinDistance (45). A latched target is cleared once reached.
		/// After the cooldown expires, the charge drains only while the distance is between 120 and
		/// 430 and none of the three checks hold; outside that range the charge refills. For
		/// example, with an interval of 5 and a charge time of 0.5, a new target latches about 5.5
		/// s after the last dash ends if the target stays in range.
		/// </summary>
		protected void UpdateMovement()
		{
			if (this.__na55d69c8253f3bee6326d2ea())
			{
				return;
			}
			Vector3 vector = this.oar.position;
			if (this.HasMoveTarget())
			{
				vector = this.odv.__nbd4fc42a21f1f860a1030e6e();
			}
			else if (this.__n025988bb70dbf30b6dc64ff8())
			{
				vector = MonoBasicLevel.levelManager.arnk().__nbd4fc42a21f1f860a1030e6e();
			}
			else
			{
				vector = MonoBasicLevel.levelManager.arnk().__nbd4fc42a21f1f860a1030e6e();
			}
			float num = Vector2.Distance(new Vector2(this.oar.position.x, this.oar.position.z), new Vector2(vector.x, vector.z));
			if (num < this.dashMinDistance)
			{
				return;
			}
			if (this.dashTarget.z != -10000f && Vector2.Distance(new Vector2(this.oar.position.x, this.oar.position.z), new Vector2(this.dashTarget.x, this.dashTarget.z)) < this.dashMinDistance)
			{
				this.dashTarget.z = -10000f;
				this.dashCooldown = this.dashInterval;
				this.dashCharge = this.dashChargeTime;
			}
			this.dashCooldown -= Time.deltaTime;
			if (this.dashCooldown < 0f)
			{
				if (num > this.dashRangeMin && num < this.dashRangeMax)
				{
					if (!this.__n05646391b345038aa5330b36() && !this.__n25537ca1b3e6d7e7066c7690() && !this.__n4e94a349ac855273f3075374())
					{
						this.lastDashCharge = this.dashCharge;
						this.dashCharge -= Time.deltaTime;
						if (this.dashCharge < 0f && this.dashTarget.z == -10000f)
						{
							this.dashTarget = vector;
						}
					}
				}
				else
				{
					this.dashCharge = this.dashChargeTime;
				}
			}
			// These three checks replace the destination with an offset from the current position,
			// taking priority over the target.
			if (this.__n4e94a349ac855273f3075374())
			{
				vector = this.oar.position + this.oex;
			}
			else if (this.__n05646391b345038aa5330b36())
			{
				vector = this.oar.position + this.oez;
			}
			else if (this.__n25537ca1b3e6d7e7066c7690())
			{
				vector = this.oar.position + this.ofa;
			}
			CollisionManager.kjs(this, vector);
		}

		protected override void __n0b8cdd05938091807dbc06c0(bool flag, float knockPct, AttackData.AttackFeature feature, AttackData.AttackType type, AttackData.AttackLevel lv, AttackData.AttackRange range, AttackData.AttackMode mode, IEntity attacker)
		{
			// Hits are ignored while oay.arek() is true, and the hit clip speed is restored to 1
			// after base handling.
			if (this.oay.arek())
			{
				return;
			}
			base.__n0b8cdd05938091807dbc06c0(flag, knockPct, feature, type, lv, range, mode, attacker);
			this.oaq[this.hitAnim].speed = 1f;
		}

		public override void __n86b0fd7a0f97f4f4c0be18e2(int num, float angle)
		{
			if (this.oay.arek())
			{
				return;
			}
			// The incoming amount is scaled by obv, obp and a level factor from NPCData.cbf before
			// use.
			num = (int)(num * (this.obv * this.obp * NPCData.cbf(MonoBasicLevel.levelManager.aroz(), this.ogc((List<int>)null))));
			// Outside state 3, the hit forces state 1, cancels an armed strike through
			// __n48a107005a3501ec9657e995, adds the scaled amount to odr and ods along angle, and
			// slows the hit clip to 0.3. For example, 100 at angle 0 adds 100 to odr and 0 to ods.
			if (this.odp != 3)
			{
				this.odp = 1;
				if (this.odh)
				{
					this.odh = false;
					this.__n48a107005a3501ec9657e995();
				}
				this.odr += (float)num * Mathf.Cos(angle);
				this.ods += (float)num * Mathf.Sin(angle);
				this.oaq[this.hitAnim].speed = 0.3f;
			}
		}

		protected override void __n1151f11ed415c0ac26da23db()
		{
			// The same seven categories that NPC_290 uses, plus 21 when apji is true, passed for a
			// collision against the current target odv.
			List<int> list = new List<int>();
			list.Add(1);
			list.Add(12);
			list.Add(29);
			list.Add(30);
			list.Add(31);
			list.Add(33);
			list.Add(41);
			List<int> collidePriority = list;
			if (this.apji())
			{
				collidePriority.Add(21);
			}
			InteractiveManager.apis(this, this.odv as ICollision, collidePriority.ToArray());
		}

		protected override bool __na3dd7964fff3953d5db8b671()
		{
			bool flag = base.__na3dd7964fff3953d5db8b671();
			return flag;
		}

		public override void __n48a107005a3501ec9657e995()
		{
			base.__n48a107005a3501ec9657e995();
		}

		/// <summary>
		/// The charge only drains, and a target only latches, inside UpdateMovement while the dash
		/// cooldown is negative and the distance is in range.
		/// </summary>
		public void rer(float charge)
		{
			this.dashCharge = charge;
		}

		/// <summary>
		/// Setting z to -10000 clears the target, and any other z counts as latched.
		/// </summary>
		public void rer(Vector3 target)
		{
			this.dashTarget = target;
		}

		public Vector3 aplo()
		{
			return this.dashTarget;
		}

		public void rer(bool flag)
		{
			this.dashFlag = flag;
		}

		/// <summary>
		/// Fixed overrides with no per-level or unique scaling.
		/// </summary>
		public override float __ne2c768157fdf9d0fd11f3de2()
		{
			return 20f;
		}

		public override float __n575c6426fbb4ffcb5b4dc32f()
		{
			return 20f;
		}

		public override float __n75046585de3d1d05fdf793a3()
		{
			return 5f;
		}

		public override float __nf2a8f1265933826335a2594c()
		{
			return 20f;
		}

		public override float __n4fa6a745891da8c465f62189()
		{
			return 20f;
		}

		public override float __n57bfd1cb0adda3d94315053f()
		{
			return 5f;
		}
	}
}
