/*
 * Runs a flying enemy that appears, moves, and chooses between a short-range and a long-range
 * attack, each with its own cooldown, while three jet particle effects pulse in size and follow
 * its facing. The constructor fills tuning fields from level-indexed data tables and fixed
 * numbers, runs base setup through nzn, and then resets per-life state through
 * __naf6e7a8f6997348343d9e0e7, which loads the cooldowns. Each frame __n4e399d0536e9eb556ea05e7c
 * advances a state machine held in odp, with odq as its timer. State 1 ticks both cooldowns and
 * picks an attack, and state 2 hands control to __nbbd1748549b34a7a5d455ebf, which arms a delay
 * and then fires NearAttack or FarAttack.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace QuavaVan
{
	public class NPC_290 : BaseFlyNPC
	{
		protected const int IDX_IDLE = 0;
		protected const int STATE_MOVING = 1;
		protected const float NEAR_ATTACK_INTERVAL = 0.1f;
		protected const float FAR_ATTACK_1ST_INTERVAL = 1f;
		protected const float FAR_ATTACK_INTERVAL = 1.2f;
		/// <summary>
		/// These match the oax slots that are played: slot 5 in NearAttack, slot 6 in FarAttack,
		/// and slot 7 when the far attack starts its delay.
		/// </summary>
		protected const int IDX_NEAR_ATTACK_SOUND = 5;
		protected const int IDX_FAR_ATTACK_SOUND = 6;
		protected const int IDX_FAR_ATTACK_READY_SOUND = 7;
		/// <summary>
		/// Holds the same type number that the constructor passes to nzn.
		/// </summary>
		protected int npcType;
		/// <summary>
		/// Categories shared by both attack queries. Each attack copies them into a new list, so
		/// appending 21 never changes this array.
		/// </summary>
		protected int[] collidePriority;
		/// <summary>
		/// Set in state 1 to 0 for near or 1 for far, and read by __nbbd1748549b34a7a5d455ebf to
		/// decide which attack fires when the delay runs out.
		/// </summary>
		protected int attackType;
		/// <summary>
		/// Counts down only in state 1 and allows a near attack once it is below zero. It is set to
		/// 0 when the delay is armed and back to nearAttackInterval after either attack fires.
		/// </summary>
		protected float nearAttackCooldown;
		protected float nearAttackInterval;
		protected float nearAttackDelay;
		protected float nearAttackRangeX;
		protected float nearAttackRangeZ;
		protected float nearAttackLength;
		protected float nearAttackWidth;
		/// <summary>
		/// Works like nearAttackCooldown but is reloaded only after a far attack fires.
		/// </summary>
		protected float farAttackCooldown;
		protected float farAttackInterval;
		protected float farAttackDelay;
		/// <summary>
		/// Lower bound on horizontal distance. With farAttackRangeX it limits far attacks to
		/// targets strictly between 250 and 500 units away in x.
		/// </summary>
		protected float farAttackMinX;
		protected float farAttackRangeZ;
		protected float farAttackRangeX;
		protected float farAttackWidth;
		/// <summary>
		/// Passed to oar.aopt after a far attack: +400 when __n1f18d650d205d71d934c3646 is false,
		/// -400 when it is true.
		/// </summary>
		protected float farAttackPush;
		protected Transform frontJetEffect;
		protected Transform backJetEffect;
		protected Transform wingJetEffect;
		/// <summary>
		/// Drives the jet scale pulse and wraps back to 0 about every 0.1 s.
		/// </summary>
		protected float jetPulseTimer;
		public NPC_290(GameObject gameObject, int id, int group, bool skipBorn, int index, List<int> listA, List<int> listB, List<int> listC, List<int> listD, List<int> listE, bool flagA, bool flagB, int option)
		{
			// Level id used to index every NPC_290_Data lookup below.
			int lv_id = MonoBasicLevel.levelManager.aroz();
			this.npcType = 805313536;
			this.obb = NPC_290_Data.dqa(lv_id);
			this.obm = NPC_290_Data.aped(lv_id);
			this.oba = 60;
			this.obc = 100;
			this.obd = 500f;
			this.obe = 400f;
			this.obf = 120f;
			this.obg = 1f;
			this.obh = 866f;
			this.nzf = 300f;
			this.nzg = 600f;
			this.odn = NPC_290_Data.dqd(lv_id);
			this.odm = NPC_290_Data.dqc(lv_id);
			this.nzk = NPC_290_Data.dqb(lv_id);
			this.nzl = 1f;
			this.nzm = 100f;
			this.nearAttackInterval = 3f;
			this.nearAttackDelay = 1.033f;
			this.nearAttackRangeX = 200f;
			this.nearAttackRangeZ = 60f;
			this.nearAttackLength = 260f;
			this.nearAttackWidth = 80f;
			// The far cooldown starts from this value, so without the unique branch below it stays
			// positive for roughly 7.8 million seconds of state-1 time.
			this.farAttackInterval = 7.777777E+06f;
			this.farAttackDelay = 1.033f;
			this.farAttackMinX = 250f;
			this.farAttackRangeZ = 60f;
			this.farAttackRangeX = 500f;
			this.farAttackWidth = 60f;
			this.farAttackPush = 400f;
			this.ode = 0.8f;
			// Base setup runs after the tuning fields are set and before the unique check and the
			// reset call, which copies the interval fields into the cooldowns.
			this.nzn(gameObject, 805313536, id, group, index, listA, listB, listC, listD, listE, flagA, flagB, option);
			// For a unique NPC, the table value in odm moves to nzk, and odm and the far interval
			// are replaced with UniqueNPCData entries indexed by ofb.
			if (this.__nd06c8c4e25bc1b0d9a54de5e())
			{
				this.nzk = this.odm;
				this.odm = UniqueNPCData.GetAttack(this.ofb);
				this.farAttackInterval = UniqueNPCData.iwq[this.ofb];
			}
			// Per-state times indexed by odp: odo[0] = 0.6 s is the born countdown, and odo[2] = 2
			// s is loaded when an attack starts.
			this.odo = new float[]
			{
				0.6f,
				0f,
				2f,
				3.4f,
				3.4f,
				3.4f
			};
			this.oht = "BaseLayer.NPC_290Born";
			this.ohu = "BaseLayer.NPC_290Run";
			this.ohv = "BaseLayer.NPC_290Attack";
			this.ohw = "BaseLayer.NPC_290Die_1";
			this.ohx = "BaseLayer.NPC_290Die_2";
			this.collidePriority = new int[]
			{
				1,
				12,
				29,
				30,
				31,
				33,
				41
			};
			// Must come after the unique branch so that farAttackCooldown picks up the replaced
			// farAttackInterval.
			this.__naf6e7a8f6997348343d9e0e7(skipBorn);
			AudioSource component = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPCEffect/FlySwordNearAttack"))).GetComponent<AudioSource>();
			// Non-looping, so each play request sounds once.
			component.loop = false;
			this.oax.Add(component);
			AudioSource component2 = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPCEffect/FlySwordFarAttack"))).GetComponent<AudioSource>();
			component2.loop = false;
			this.oax.Add(component2);
		}

		protected NPC_290()
		{
		}

		/// <summary>
		/// Lets code built with the parameterless constructor run the same base setup with its own
		/// type number.
		/// </summary>
		protected void InitNPC(GameObject gameObject, int type, int id, int group, int index, List<int> listA, List<int> listB, List<int> listC, List<int> listD, List<int> listE, bool flagA, bool flagB, int option)
		{
			this.nzn(gameObject, type, id, group, index, listA, listB, listC, listD, listE, flagA, flagB, option);
		}

		/// <summary>
		/// Clears the timers and the armed flag odh, and loads both cooldowns with full intervals
		/// so neither attack fires until that much state-1 time has passed.
		/// </summary>
		protected override void __naf6e7a8f6997348343d9e0e7(bool flag)
		{
			this.odt = 0f;
			this.odu = 0f;
			this.odg = 0f;
			this.odh = false;
			this.odr = 0f;
			this.ods = 0f;
			this.nearAttackCooldown = this.nearAttackInterval;
			this.farAttackCooldown = this.farAttackInterval;
			base.__naf6e7a8f6997348343d9e0e7(flag);
		}

		/// <summary>
		/// Creates only the jet effects that are still null, so repeated calls reuse the existing
		/// ones. Each effect is parented under its named engine transform at z offset +0.5 or -0.5.
		/// The engine's scale is reset to one because the update scales it and teardown zeroes it.
		/// </summary>
		protected override void __n1b74f2257e81bd9d3a82c574()
		{
			this.jetPulseTimer = 0f;
			if (this.frontJetEffect == null)
			{
				this.frontJetEffect = MonoBasicLevel.levelManager.arns().apag();
				this.frontJetEffect.particleEmitter.worldVelocity = new Vector3(200f, -100f, 0f);
				this.frontJetEffect.particleEmitter.rndVelocity = new Vector3(0f, 400f, 0f);
				this.frontJetEffect.particleEmitter.minEmission = 400f;
				this.frontJetEffect.particleEmitter.maxEmission = 400f;
				Transform transform = this.oar.Find("Body/Jets/FrontJet/FrontEngine");
				transform.localScale = Vector3.one;
				this.frontJetEffect.parent = transform;
				this.frontJetEffect.localPosition = new Vector3(0f, 0f, 0.5f);
				this.frontJetEffect.localScale = Vector3.one;
			}
			if (this.backJetEffect == null)
			{
				this.backJetEffect = MonoBasicLevel.levelManager.arns().apag();
				this.backJetEffect.particleEmitter.worldVelocity = new Vector3(200f, 0f, 0f);
				this.backJetEffect.particleEmitter.rndVelocity = new Vector3(0f, 200f, 0f);
				this.backJetEffect.particleEmitter.minEmission = 400f;
				this.backJetEffect.particleEmitter.maxEmission = 400f;
				Transform transform2 = this.oar.Find("Body/Jets/BackJet/BackEngine");
				transform2.localScale = Vector3.one;
				this.backJetEffect.parent = transform2;
				this.backJetEffect.localPosition = new Vector3(0f, 0f, -0.5f);
				this.backJetEffect.localScale = Vector3.one;
			}
			if (this.wingJetEffect == null)
			{
				this.wingJetEffect = MonoBasicLevel.levelManager.arns().apag();
				this.wingJetEffect.particleEmitter.worldVelocity = new Vector3(200f, 0f, 0f);
				this.wingJetEffect.particleEmitter.rndVelocity = new Vector3(0f, 200f, 0f);
				this.wingJetEffect.particleEmitter.minEmission = 400f;
				this.wingJetEffect.particleEmitter.maxEmission = 400f;
				Transform transform3 = this.oar.Find("Body/Jets/Wing/WingEngine");
				transform3.localScale = Vector3.one;
				this.wingJetEffect.parent = transform3;
				this.wingJetEffect.localPosition = new Vector3(0f, 0f, -0.5f);
				this.wingJetEffect.localScale = Vector3.one;
			}
		}

		/// <summary>
		/// Pulses the engine scale in a 0.1 s cycle that rises from 1 to 1.2 and back. At a timer
		/// of 0.025, Lerp(1, 1.2, 0.5) gives 1.1; at 0.075, Lerp(1.2, 1, 0.5) gives 1.1 again.
		/// </summary>
		protected override void __nada78395561e5ee056522d60()
		{
			this.jetPulseTimer += Time.deltaTime;
			float d;
			// When the timer passes 0.1 it resets to 0 and that frame uses scale 1, so each cycle
			// runs slightly over 0.1 s depending on frame time.
			if (this.jetPulseTimer > 0.1f)
			{
				this.jetPulseTimer = 0f;
				d = 1f;
			}
			else if (this.jetPulseTimer > 0.05f)
			{
				d = Mathf.Lerp(1.2f, 1f, this.jetPulseTimer * 2f / 0.1f - 1f);
			}
			else
			{
				d = Mathf.Lerp(1f, 1.2f, this.jetPulseTimer / 0.1f * 2f);
			}
			if (this.frontJetEffect)
			{
				// The scale goes on the engine parent, not the effect, so the effect's own local
				// scale stays one.
				this.frontJetEffect.parent.localScale = Vector3.one * d;
				Vector3 worldVelocity = this.frontJetEffect.particleEmitter.worldVelocity;
				// Only the sign of x follows __n1f18d650d205d71d934c3646, and Abs keeps the
				// magnitude steady across frames. Front and wing use the same sign, and the back
				// jet uses the opposite one.
				worldVelocity.x = (float)((!this.__n1f18d650d205d71d934c3646()) ? -1 : 1) * Mathf.Abs(this.frontJetEffect.particleEmitter.worldVelocity.x);
				this.frontJetEffect.particleEmitter.worldVelocity = worldVelocity;
			}
			if (this.backJetEffect)
			{
				this.backJetEffect.parent.localScale = Vector3.one * d;
				Vector3 worldVelocity2 = this.backJetEffect.particleEmitter.worldVelocity;
				worldVelocity2.x = (float)((!this.__n1f18d650d205d71d934c3646()) ? 1 : -1) * Mathf.Abs(this.backJetEffect.particleEmitter.worldVelocity.x);
				this.backJetEffect.particleEmitter.worldVelocity = worldVelocity2;
			}
			if (this.wingJetEffect)
			{
				this.wingJetEffect.parent.localScale = Vector3.one * d;
				Vector3 worldVelocity3 = this.wingJetEffect.particleEmitter.worldVelocity;
				worldVelocity3.x = (float)((!this.__n1f18d650d205d71d934c3646()) ? -1 : 1) * Mathf.Abs(this.wingJetEffect.particleEmitter.worldVelocity.x);
				this.wingJetEffect.particleEmitter.worldVelocity = worldVelocity3;
			}
		}

		/// <summary>
		/// Zeroes each engine's scale to hide it, destroys the effect object, and nulls the field
		/// so that __n1b74f2257e81bd9d3a82c574 creates a fresh one later.
		/// </summary>
		protected override void __nd9ed4910d9606dc2eba9e140()
		{
			if (this.frontJetEffect)
			{
				this.frontJetEffect.parent.localScale = Vector3.zero;
				UnityEngine.Object.Destroy(this.frontJetEffect.gameObject);
				this.frontJetEffect = null;
			}
			if (this.backJetEffect)
			{
				this.backJetEffect.parent.localScale = Vector3.zero;
				UnityEngine.Object.Destroy(this.backJetEffect.gameObject);
				this.backJetEffect = null;
			}
			if (this.wingJetEffect)
			{
				this.wingJetEffect.parent.localScale = Vector3.zero;
				UnityEngine.Object.Destroy(this.wingJetEffect.gameObject);
				this.wingJetEffect = null;
			}
		}

		protected override void __n4e399d0536e9eb556ea05e7c()
		{
			switch (this.odp)
			{
			case 0:
				// Plays sound slot 1 only on the first frame, while odq still exactly equals its
				// starting time; after one deltaTime subtraction the equality fails.
				if (this.odq == this.odo[0])
				{
					this.__n8f6314042f2a1bd8faa382a8(1, false);
				}
				this.odq -= Time.deltaTime;
				if (this.odq <= 0f)
				{
					this.odp = 1;
					this.ohs.SetInteger("State", 1);
				}
				break;
			case 1:
				// Cooldowns tick only here, so time spent in the attack state does not count
				// toward them.
				this.nearAttackCooldown -= Time.deltaTime;
				this.farAttackCooldown -= Time.deltaTime;
				this.apjh();
				this.nzs();
				// Near is tested first. Its x range (below 200) and the far x range (250 to 500)
				// do not overlap, so for any position at most one of the two range checks passes.
				if (!this.__n05646391b345038aa5330b36() && !this.__n4e94a349ac855273f3075374() && !this.__n25537ca1b3e6d7e7066c7690())
				{
					if (this.CanNearAttack() && this.nearAttackCooldown < 0f)
					{
						this.attackType = 0;
						this.odp = 2;
						this.odq = this.odo[2];
						this.ohs.SetInteger("State", 2);
					}
					else if (this.CanFarAttack() && this.farAttackCooldown < 0f)
					{
						this.attackType = 1;
						this.odp = 2;
						this.odq = this.odo[2];
						this.ohs.SetInteger("State", 2);
					}
				}
				break;
			case 2:
				this.__nbbd1748549b34a7a5d455ebf();
				this.odq -= Time.deltaTime;
				// Returns to state 1 only after odq has run past zero and oay.arek() is false;
				// until then __nbbd1748549b34a7a5d455ebf runs every frame.
				if (this.odq < 0f && !this.oay.arek())
				{
					this.odp = 1;
				}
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
				this.ogc(4);
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
		}

		/// <summary>
		/// The chosen attack's cooldown is negative on the first frame of state 2, so the attack is
		/// armed: odh is set, the delay is loaded, and the cooldown is zeroed. Later frames count
		/// the delay down and fire the attack, which reloads the cooldown to its interval so it
		/// cannot re-arm during the rest of the 2 s state. With the 1.033 s delay, the hit lands
		/// about 1.03 s into the state.
		/// </summary>
		protected override void __nbbd1748549b34a7a5d455ebf()
		{
			if (!this.HasMoveTarget())
			{
				return;
			}
			if (this.odh)
			{
				this.odg -= Time.deltaTime;
				if (this.odg <= 0f)
				{
					this.__nc62eb9f702c5de92c10120f5();
					if (this.attackType == 0)
					{
						this.NearAttack();
						this.nearAttackCooldown = this.nearAttackInterval;
					}
					else if (this.attackType == 1)
					{
						this.FarAttack();
						this.oar.aopt((float)((!this.__n1f18d650d205d71d934c3646()) ? 1 : -1) * this.farAttackPush);
						// A far attack also reloads the near cooldown, so a near attack cannot
						// follow straight after it.
						this.nearAttackCooldown = this.nearAttackInterval;
						this.farAttackCooldown = this.farAttackInterval;
					}
					this.__n48a107005a3501ec9657e995();
					this.odh = false;
					this.odg = 0f;
				}
			}
			else if (this.attackType == 0 && this.nearAttackCooldown != this.nearAttackInterval)
			{
				this.odh = true;
				this.odg = this.nearAttackDelay;
				this.nearAttackCooldown = 0f;
			}
			else if (this.attackType == 1 && this.farAttackCooldown != this.farAttackInterval)
			{
				this.odh = true;
				this.odg = this.farAttackDelay;
				this.farAttackCooldown = 0f;
				// The count check ensures slot 7 exists before it is read, and the sound is not
				// restarted if it is already playing.
				if (7 < this.oax.Count && !this.oax[7].isPlaying)
				{
					this.__n8f6314042f2a1bd8faa382a8(7, false);
				}
			}
		}

		protected void NearAttack()
		{
			// Which category array is used depends on __n025988bb70dbf30b6dc64ff8.
			int[] cat = (!this.__n025988bb70dbf30b6dc64ff8()) ? EntityData.nvg : EntityData.nuz;
			List<int> list = new List<int>(this.collidePriority);
			if (this.apji())
			{
				list.Add(21);
			}
			// Width is divided by ode to undo the depth scaling: 80 / 0.8 gives 100 along z, with
			// a reach of 260.
			List<ICollision> list2 = InteractiveManager.nyz(this, this.nearAttackWidth / this.ode, this.nearAttackLength, cat, list.ToArray());
			if (!this.oax[5].isPlaying)
			{
				this.__n8f6314042f2a1bd8faa382a8(5, false);
			}
		}

		protected bool CanNearAttack()
		{
			if (!this.HasMoveTarget() || this.__n430c0c4e4652189800774c57())
			{
				return false;
			}
			// Distance in x is raw, while distance in z is scaled by ode. For a target 150 away in
			// x and 70 in z, the z value is 56, which is below 60, and 150 is below 200, so the
			// result is true.
			Vector3 v = this.odv.__nbd4fc42a21f1f860a1030e6e();
			float num = Mathf.Abs(v.x - this.oar.position.x);
			Vector3 v2 = this.odv.__nbd4fc42a21f1f860a1030e6e();
			float num2 = Mathf.Abs(v2.z - this.oar.position.z) * this.ode;
			return num < this.nearAttackRangeX && num2 < this.nearAttackRangeZ;
		}

		protected void FarAttack()
		{
			int[] cat = (!this.__n025988bb70dbf30b6dc64ff8()) ? EntityData.nvg : EntityData.nuz;
			List<int> list = new List<int>(this.collidePriority);
			if (this.apji())
			{
				list.Add(21);
			}
			// The far query is 60 / 0.8 = 75 wide and reaches the full farAttackRangeX of 500.
			List<ICollision> list2 = InteractiveManager.nyz(this, this.farAttackWidth / this.ode, this.farAttackRangeX, cat, list.ToArray());
			// Spawns an effect 120 units up and 175 units to one side in x: +175 when
			// __n1f18d650d205d71d934c3646 is false, -175 when it is true.
			MonoBasicLevel.levelManager.arns().pw(this.oar.position + new Vector3((float)((!this.__n1f18d650d205d71d934c3646()) ? 175 : -175), 120f, 0f), this.__n1f18d650d205d71d934c3646());
			if (!this.oax[6].isPlaying)
			{
				this.__n8f6314042f2a1bd8faa382a8(6, false);
			}
		}

		protected bool CanFarAttack()
		{
			if (!this.HasMoveTarget() || this.__n430c0c4e4652189800774c57())
			{
				return false;
			}
			Vector3 v = this.odv.__nbd4fc42a21f1f860a1030e6e();
			float num = Mathf.Abs(v.x - this.oar.position.x);
			Vector3 v2 = this.odv.__nbd4fc42a21f1f860a1030e6e();
			float num2 = Mathf.Abs(v2.z - this.oar.position.z) * this.ode;
			// Both x bounds are strict, so a target exactly 250 or 500 away in x is rejected.
			return num < this.farAttackRangeX && num > this.farAttackMinX && num2 < this.farAttackRangeZ;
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
