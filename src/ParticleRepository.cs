/*
 * Pools prebuilt visual effects by numeric particle type and runs their timed lifecycle.
 * ParticleRepository builds a fixed array for one type, sized by ParticleData.hmj, and binds each
 * slot to a Transform found under a shared effects GameObject. GetParticle hands out slots whose
 * od() is false in round-robin order, and activeCount tracks how many are out. UpdateAll ticks the
 * slots and sends finished ones back through Recollect. BasePreAnimatedParticle plays a named clip
 * for a lifetime taken from ParticleData and reports finished when that time runs out; its
 * subclasses add flashers, a looping sound, target following or clip looping. Particle-level
 * Recollect throws when ob is false, so the repository calls it only for slots whose od() is true.
 */
using System.Collections.Generic;
using QuavaVan;
using UnityEngine;

namespace QuavaVan
{
	public class ParticleRepository
	{
		/// <summary>
		/// Builds every slot up front for one type. Each slot gets a new id from the shared static
		/// counter and a Transform looked up under fx_GameObject by a name plus a two-digit suffix.
		/// The array is never resized afterward. A type with no case throws here, so a bad type
		/// fails at construction rather than at first use.
		/// </summary>
		public ParticleRepository(int type, GameObject fx_GameObject)
		{
			this.particleType = type;
			this.particles = new BaseParticle[ParticleData.hmj[this.particleType]];
			this.activeCount = 0;
			this.nextIndex = 0;
			// num is the suffix counter. It runs from 1 up to ParticleData.hmk for the type and
			// then wraps to 1, so with hmj 6 and hmk 3 the six slots bind _01, _02, _03, _01, _02,
			// _03.
			int num = 1;
			for (int i = 0; i < (int)ParticleData.hmj[this.particleType]; i++)
			{
				// Pads to at least two digits: num 3 gives "3", then "03", then "_03"; num 12
				// stays "12" and becomes "_12".
				string text = string.Concat(string.Empty, num);
				while (text.Length < 2)
				{
					text = "0" + text;
				}
				text = "_" + text;
				switch (type)
				{
				case 1:
					// Liquid particles also get a floor Transform, and every slot of this type
					// looks up the same FloorBlood child.
					this.particles[i] = new BaseLiquidParticle(fx_GameObject.transform.Find("SingleBlood" + text), this.particleType, ++ParticleRepository.nextParticleId, fx_GameObject.transform.Find("FloorBlood"));
					break;
				case 2:
					this.particles[i] = new BasePreAnimatedParticle(fx_GameObject.transform.Find("CenterBlood" + text), this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 3:
					this.particles[i] = new BasePreAnimatedParticle(fx_GameObject.transform.Find("ShootBlood" + text), this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 4:
					this.particles[i] = new BaseLiquidParticle(fx_GameObject.transform.Find("MeatBlood" + text), this.particleType, ++ParticleRepository.nextParticleId, fx_GameObject.transform.Find("FloorMeatBlood"));
					break;
				case 5:
					this.particles[i] = new BaseSolidParticle(fx_GameObject.transform.Find("SolidParticle" + text), this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 6:
					this.particles[i] = new BaseSolidParticle(fx_GameObject.transform.Find("GroundParticle" + text), this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 7:
					// Only the fixed BornEffect child is looked up here, so every slot of this
					// type gets the same Transform and the suffix is ignored; the Shadow case
					// below works the same way.
					this.particles[i] = new BornEffectParticle(fx_GameObject.transform.Find("BornEffect"), this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 8:
					this.particles[i] = new ContainerExplodeEffectParticle(fx_GameObject.transform.Find("ExplodeEffect" + text), this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 9:
					// From this case on, most effect types receive fx_GameObject's root transform
					// rather than a suffixed child, and each class's constructor decides what to
					// do with it.
					this.particles[i] = new BombExplodeEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 10:
					this.particles[i] = new RPGSmokeEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 11:
					this.particles[i] = new ShadowParticle(fx_GameObject.transform.Find("Shadow"), this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 12:
					this.particles[i] = new BaseSolidParticle(fx_GameObject.transform.Find("BulletSheel" + text), this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 13:
					this.particles[i] = new BaseSolidParticle(fx_GameObject.transform.Find("FreezeParticle" + text), this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 14:
					this.particles[i] = new FreezeSmokeEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 15:
					this.particles[i] = new FreezeExplodeEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 16:
					this.particles[i] = new SpraySmokeEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 17:
					this.particles[i] = new TeslaExplodeEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 18:
					this.particles[i] = new DummyExplodeEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 19:
					this.particles[i] = new NPCBombExplodeEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 20:
					this.particles[i] = new BaseSolidParticle(fx_GameObject.transform.Find("PosionParticle" + text), this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 21:
					// num is 1 only for the first slot of each suffix cycle. That slot pairs with
					// PosionFloorBlood and the rest pair with PosionFloorMeatBlood; with hmk 3,
					// the _01 slots take the first and the _02 and _03 slots take the second.
					if (num == 1)
					{
						this.particles[i] = new BaseLiquidParticle(fx_GameObject.transform.Find("PosionSingleBlood" + text), this.particleType, ++ParticleRepository.nextParticleId, fx_GameObject.transform.Find("PosionFloorBlood"));
					}
					else
					{
						this.particles[i] = new BaseLiquidParticle(fx_GameObject.transform.Find("PosionSingleBlood" + text), this.particleType, ++ParticleRepository.nextParticleId, fx_GameObject.transform.Find("PosionFloorMeatBlood"));
					}
					break;
				case 22:
					this.particles[i] = new BossSelfElectEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 23:
					this.particles[i] = new BossPlayerElectEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 24:
					this.particles[i] = new BossSummonEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 25:
					this.particles[i] = new BossSealEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 26:
					this.particles[i] = new BossTransformEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 27:
					this.particles[i] = new ElectSniperEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 28:
					this.particles[i] = new DummyExplodeEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 29:
					this.particles[i] = new DummyExplodeEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 30:
					this.particles[i] = new NPCSummonedEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 31:
					this.particles[i] = new NPCBlindEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 32:
					this.particles[i] = new InstantKillEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 33:
					this.particles[i] = new DummyExplodeEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 34:
					this.particles[i] = new DummyExplodeEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 35:
					this.particles[i] = new WeaponDieExplodeEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 36:
					this.particles[i] = new NPC270FireSmokeParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 37:
					this.particles[i] = new NPC290SwordEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 38:
					this.particles[i] = new BossLaserEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 39:
					this.particles[i] = new BossSpearEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 40:
					this.particles[i] = new DecapitateEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 41:
					this.particles[i] = new NPCSpringEffect(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 42:
					this.particles[i] = new NPCLaserEffect(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 43:
					this.particles[i] = new SpraySmokeEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 44:
					this.particles[i] = new SpraySmokeEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 45:
					this.particles[i] = new DummyExplodeEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 46:
					this.particles[i] = new DummyExplodeEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 47:
					this.particles[i] = new DummyExplodeEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 48:
					this.particles[i] = new SpraySmokeEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 49:
					this.particles[i] = new ReflexDamageEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 50:
					this.particles[i] = new GungnirEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 51:
					this.particles[i] = new NPC420SpareEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 52:
					this.particles[i] = new NPC420PlaceEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 53:
					this.particles[i] = new NPC420TeleportEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 54:
					this.particles[i] = new NPC420PlaceGroundEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 55:
					this.particles[i] = new NPC420ThrowEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 56:
					this.particles[i] = new NPC420ThrowGroundEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 57:
					this.particles[i] = new NPC420TeleportGroundEffectParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 58:
					this.particles[i] = new NPC440FlyCutterParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 59:
					this.particles[i] = new RunCoinMagnetedParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 60:
					this.particles[i] = new NPC460MagicCircleParticle(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 61:
					this.particles[i] = new NPC480BladeUp(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 62:
					this.particles[i] = new NPC480BladeSweep(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				case 63:
					this.particles[i] = new NPC480BladeImpact(fx_GameObject.transform, this.particleType, ++ParticleRepository.nextParticleId);
					break;
				default:
					// Any type without a case, such as 0 or 64, stops construction here with
					// InvalidStateException.
					throw new MoleExceptions.InvalidStateException();
				}
				num++;
				// The counter wraps after the bump, so once the suffix passes hmk the next slot
				// reuses _01.
				if (num > (int)ParticleData.hmk[this.particleType])
				{
					num = 1;
				}
			}
		}


        /// <summary>
        /// Ticks each slot whose od() is true, then returns any finished slot to the pool in the
        /// same pass. A particle whose lifetime runs out during this frame's update is therefore
        /// recollected in the same frame. The loop is bounded by hmj and indexes particles
        /// directly, so it must not run after Clear.
        /// </summary>
        public void UpdateAll()
		{
			for (int i = 0; i < (int)ParticleData.hmj[this.particleType]; i++)
			{
				if (this.particles[i].od())
				{
					this.particles[i].UpdateParticle();
				}
				// Recollect acts only while od() is true and decrements activeCount only then, so
				// a slot that is finished but already recollected changes nothing here.
				if (this.particles[i].IsFinished())
				{
					this.Recollect(this.particles[i]);
				}
			}
		}

		/// <summary>
		/// Tears down every particle and then drops the array. After this, RecollectAll is the only
		/// method that still guards against the null array.
		/// </summary>
		public void Clear()
		{
			for (int i = 0; i < this.particles.Length; i++)
			{
				this.particles[i].Clear();
				this.particles[i] = null;
			}
			this.particles = null;
		}

        /// <summary>
        /// Returns null when activeCount already equals the pool size. Otherwise it returns the
        /// first slot, starting at nextIndex and wrapping to the start, whose od() is false. The
        /// slot is counted as out before the caller uses it, so activeCount falls again only
        /// through Recollect or RecollectAll.
        /// </summary>
        public BaseParticle GetParticle()
		{
			int num = 0;
			if (this.activeCount >= (int)ParticleData.hmj[this.particleType])
			{
				return null;
			}
			// nextIndex advances by one per hand-out, whichever slot was found, and wraps to 0 at
			// the pool size. For example, with 4 slots and nextIndex 3, a hit at slot 3 leaves
			// nextIndex at 0.
			for (num = this.nextIndex; num < ParticleData.hmj[this.particleType]; num++)
			{
				if (!this.particles[num].od())
				{
					this.activeCount++;
					this.nextIndex++;
					if (this.nextIndex == ParticleData.hmj[this.particleType])
					{
						this.nextIndex = 0;
					}
					return this.particles[num];
				}
			}
			// This second half of the wrap-around scan covers the slots before nextIndex.
			for (num = 0; num < this.nextIndex; num++)
			{
				if (!this.particles[num].od())
				{
					this.activeCount++;
					this.nextIndex++;
					if (this.nextIndex == ParticleData.hmj[this.particleType])
					{
						this.nextIndex = 0;
					}
					return this.particles[num];
				}
			}
			// Reached when activeCount reports room but every slot's od() is true, which means the
			// count and the slots disagree.
			throw new MoleExceptions.InvalidStateException();
		}


        /// <summary>
        /// Rejects a particle whose apad() differs from this repository's type, so each particle
        /// must go back to the repository that built it. A second call for the same particle does
        /// nothing, because od() is checked first and activeCount drops only once.
        /// </summary>
        public void Recollect(BaseParticle a)
		{
			if (a.apad() != this.particleType)
			{
				throw new MoleExceptions.InvalidStateException();
			}
			if (a.od())
			{
				a.Recollect();
				this.activeCount--;
			}
		}

        /// <summary>
        /// Recollects only the slots whose od() is true, because particle-level Recollect throws
        /// otherwise. It then zeroes both counters, so the next GetParticle scans from slot 0.
        /// After Clear, the null check makes this a no-op.
        /// </summary>
        public void RecollectAll()
		{
			if (this.particles != null)
			{
				for (int i = 0; i < this.particles.Length; i++)
				{
					if (this.particles[i].od())
					{
						this.particles[i].Recollect();
					}
				}
				this.activeCount = 0;
				this.nextIndex = 0;
			}
		}
        // Short forms the particle manager uses for the members above.
        public void qh() { RecollectAll(); }
        public void qh(BaseParticle a) { Recollect(a); }
        /// <summary>
        /// One slot per count in ParticleData.hmj for the type. Slots are reused rather than
        /// replaced until Clear nulls them.
        /// </summary>
        private BaseParticle[] particles;

        /// <summary>
        /// Shared by every repository and pre-incremented, so ids start at 1 and stay distinct
        /// across all types built while the static lives.
        /// </summary>
        private static int nextParticleId = 0;

        /// <summary>
        /// The number of slots handed out by GetParticle and not yet recollected. GetParticle
        /// compares it with the pool size to refuse early.
        /// </summary>
        private int activeCount;

        private int particleType;

        /// <summary>
        /// The slot where the next GetParticle scan starts. It stays in the range 0 to pool size
        /// minus one.
        /// </summary>
        private int nextIndex;
    }

    /// <summary>
    /// A particle driven by one animation clip. Spawn starts the clip named in ParticleData.hml for
    /// its apad() and loads a lifetime from ParticleData.hmm. Each update counts that lifetime
    /// down, and IsFinished turns true once it reaches zero while od() is true.
    /// </summary>
    public class BasePreAnimatedParticle : BaseParticle
    {
		/// <summary>
		/// The blood textures on one known _Skin child are swapped only when IsKorea() is true,
		/// IsBloodOff() is false and GlobalVars.atw is not 10. After that, the constructor caches
		/// the Animation, zeroes the timer and records baseScale from the current X scale. Any
		/// scale a subclass applies through ApplyScale inside its base call therefore becomes
		/// baseScale.
		/// </summary>
		public BasePreAnimatedParticle(Transform fx_Transform, int group, int num) : base(fx_Transform, group, num)
		{
			if (SPGeneralLogic.IsKorea())
			{
				if (!AudioGeneralLogicV2.IsBloodOff() && GlobalVars.atw != 10)
				{
					Texture2D mainTexture = AssetBundleManager.abl().apbh("Restrict/Blood_V2_05") as Texture2D;
					Texture2D alphaTexture = AssetBundleManager.abl().apbh("Restrict/Blood_V2_05_Alpha") as Texture2D;
					// Instance names carry the "(Clone)" suffix that Unity's Instantiate adds.
					// Only the CenterBlood and ShootBlood variants _01 to _03 match; any other
					// name leaves the materials unchanged.
					string name = this.oc.name;
					if (name != null)
					{
						// The lookup is built once, on first need, and shared by all instances
						// through the static field.
						if (BasePreAnimatedParticle.bloodSkinIndices == null)
						{
							Dictionary<string, int> dictionary = new Dictionary<string, int>(6);
							dictionary.Add("CenterBlood_01(Clone)", 0);
							dictionary.Add("CenterBlood_02(Clone)", 1);
							dictionary.Add("CenterBlood_03(Clone)", 2);
							dictionary.Add("ShootBlood_01(Clone)", 3);
							dictionary.Add("ShootBlood_02(Clone)", 4);
							dictionary.Add("ShootBlood_03(Clone)", 5);
							BasePreAnimatedParticle.bloodSkinIndices = dictionary;
						}
						int index;
						if (BasePreAnimatedParticle.bloodSkinIndices.TryGetValue(name, out index))
						{
							switch (index)
							{
							case 0:
								this.oc.transform.Find("CenterBlood_01_Skin").renderer.material.SetTexture("_MainTex", mainTexture);
								this.oc.transform.Find("CenterBlood_01_Skin").renderer.material.SetTexture("_AlphaTex", alphaTexture);
								break;
							case 1:
								this.oc.transform.Find("CenterBlood_02_Skin").renderer.material.SetTexture("_MainTex", mainTexture);
								this.oc.transform.Find("CenterBlood_02_Skin").renderer.material.SetTexture("_AlphaTex", alphaTexture);
								break;
							case 2:
								this.oc.transform.Find("CenterBlood_03_Skin").renderer.material.SetTexture("_MainTex", mainTexture);
								this.oc.transform.Find("CenterBlood_03_Skin").renderer.material.SetTexture("_AlphaTex", alphaTexture);
								break;
							case 3:
								this.oc.transform.Find("ShootBlood_01_Skin").renderer.material.SetTexture("_MainTex", mainTexture);
								this.oc.transform.Find("ShootBlood_01_Skin").renderer.material.SetTexture("_AlphaTex", alphaTexture);
								break;
							case 4:
								this.oc.transform.Find("ShootBlood_02_Skin").renderer.material.SetTexture("_MainTex", mainTexture);
								this.oc.transform.Find("ShootBlood_02_Skin").renderer.material.SetTexture("_AlphaTex", alphaTexture);
								break;
							case 5:
								this.oc.transform.Find("ShootBlood_03_Skin").renderer.material.SetTexture("_MainTex", mainTexture);
								this.oc.transform.Find("ShootBlood_03_Skin").renderer.material.SetTexture("_AlphaTex", alphaTexture);
								break;
							}
						}
					}
				}
			}
			this.animation = this.oc.animation;
			this.remainingTime = 0f;
			// Spawn and several subclasses reuse this value as the X scale magnitude when setting
			// the facing.
			this.baseScale = this.oc.localScale.x;
		}

		/// <summary>
		/// Sets a uniform scale and returns the same Transform. A subclass can therefore scale
		/// inside its base(...) call, before the base constructor reads localScale.x.
		/// </summary>
		public static Transform ApplyScale(Transform anim_Transform, float scale)
		{
			anim_Transform.localScale = Vector3.one * scale;
			return anim_Transform;
		}

		/// <summary>
		/// base.Spawn runs first. The X scale is then set to plus or minus baseScale for facing,
		/// and the clip plays if hml names one. Last, remainingTime is loaded from hmm, so a null
		/// clip name still gets a lifetime and the particle finishes on time without animating.
		/// </summary>
		public virtual void Spawn(Vector3 pos, bool faceRight)
		{
			base.Spawn(pos);
			if (faceRight)
			{
				this.oc.TransformScaleXToAbs(this.baseScale);
			}
			else
			{
				this.oc.TransformScaleXToAbs(-this.baseScale);
			}
			if (ParticleData.hml[this.apad()] != null)
			{
				bool flag = this.animation.Play(ParticleData.hml[this.apad()]);
			}
			this.remainingTime = ParticleData.hmm[this.apad()];
		}

		/// <summary>
		/// Chains to OnUpdate and then Update, so a subclass that overrides either of those still
		/// runs. Subclasses that override UpdateParticle itself skip the chain.
		/// </summary>
		public override void UpdateParticle()
		{
			OnUpdate();
		}

		public virtual void OnUpdate()
		{
			Update();
		}

		public virtual void Update()
		{
			// The timer runs only while od() is true, so an idle particle keeps its remainingTime
			// until the next Spawn reloads it.
			if (this.od())
			{
				this.remainingTime -= Time.deltaTime;
			}
		}

		/// <summary>
		/// Example: hmm gives 1.5 and frames are 0.5 seconds apart. After the third update
		/// remainingTime is 0, and UpdateAll recollects the particle in that same pass.
		/// </summary>
		public override bool IsFinished()
		{
			return this.od() && this.remainingTime <= 0f;
		}

		/// <summary>
		/// Throws when ob is already false, so it must follow a spawn. It clears ob, moves the X
		/// position to -10000, rewinds the clip to time 0 and stops it, so the next Spawn plays
		/// from the start.
		/// </summary>
		public override void Recollect()
		{
			if (!this.ob)
			{
				throw new MoleExceptions.InvalidStateException();
			}
			this.ob = false;
			this.oc.TransformPositionXToAbs(-10000f);
			this.animation[ParticleData.hml[this.apad()]].time = 0f;
			this.animation.Stop();
		}

		/// <summary>
		/// Rewinds and stops the clip only when hml names one, then leaves the rest of the teardown
		/// to the base Clear.
		/// </summary>
		public override void Clear()
		{
			if (ParticleData.hml[this.apad()] != null)
			{
				this.animation[ParticleData.hml[this.apad()]].time = 0f;
				this.animation.Stop();
			}
			base.Clear();
		}
		/// <summary>
		/// Cached from oc in the constructor; subclasses index it by the hml clip name.
		/// </summary>
		protected Animation animation;

		/// <summary>
		/// Seconds of life left. Spawn loads it, each update counts it down, and IsFinished
		/// compares it with zero.
		/// </summary>
		protected float remainingTime;

		protected float baseScale;

		/// <summary>The reach of an effect that covers an area.</summary>
		protected float range;

		// The members above under the names the subclasses override and call. Each hands on to
		// the next, so an override under any of the names runs.
		public static Transform Create(Transform anim_Transform, float scale) { return ApplyScale(anim_Transform, scale); }
		public static Transform GetDefaultParams(Transform anim_Transform, float scale) { return ApplyScale(anim_Transform, scale); }
		public virtual void __nca358758f6d27e6cf4527293(Vector3 pos, bool faceRight) { Activate(pos, faceRight); }
		public virtual void Activate(Vector3 pos, bool faceRight) { ResetParticle(pos, faceRight); }
		public virtual void ResetParticle(Vector3 pos, bool faceRight) { Spawn(pos, faceRight); }
		/// <summary>
		/// This overload defaults to facing right.
		/// </summary>
		public void ResetParticle(Vector3 pos) { ResetParticle(pos, true); }
		/// <summary>
		/// Deactivate, Cancel and Stop all end in Recollect, so like Recollect they throw when ob
		/// is false.
		/// </summary>
		public override void Deactivate() { Cancel(); }
		public virtual void Cancel() { Recollect(); }
		public void Stop() { Deactivate(); }
		public override void Destroy() { OnDestroy(); }
		public virtual void OnDestroy() { base.Destroy(); }
		/// <summary>
		/// Both report od(), the same test the repository uses to decide whether a slot is free.
		/// </summary>
		public bool isPlaying() { return this.od(); }
		public bool IsInUse() { return this.od(); }
		protected Animation anim { get { return this.animation; } set { this.animation = value; } }
		protected Animation m_particleSystems { get { return this.animation; } set { this.animation = value; } }
		protected Animation qk { get { return this.animation; } set { this.animation = value; } }
		protected float timeout { get { return this.remainingTime; } set { this.remainingTime = value; } }
		protected float m_cachedTimeSec { get { return this.remainingTime; } set { this.remainingTime = value; } }
		protected float ql { get { return this.remainingTime; } set { this.remainingTime = value; } }
		protected bool isAlive { get { return this.ob; } set { this.ob = value; } }
		protected bool enabled { get { return this.ob; } set { this.ob = value; } }
		protected Transform transform { get { return this.oc; } set { this.oc = value; } }
		protected Transform instance { get { return this.oc; } set { this.oc = value; } }
		protected int index { get { return this.apad(); } }
		protected int particleDataIndex { get { return this.apad(); } }
		protected float m_detectArea { get { return this.range; } set { this.range = value; } }
		/// <summary>The transform the bounce scales: the effect's root.</summary>
		protected Transform GetScaleRoot() { return this.oc; }

		/// <summary>
		/// Built lazily by the first constructor that reaches the texture swap, and null until
		/// then.
		/// </summary>
		private static Dictionary<string, int> bloodSkinIndices;
    }

    /// <summary>
    /// An explosion that also shows a Ground child. Two flashers, one on the first child Renderer
    /// and one on the Ground, start together near the end of the lifetime.
    /// </summary>
    public class BombExplodeEffectParticle : BasePreAnimatedParticle
	{
		/// <summary>
		/// The root is scaled to 1 before the base constructor, so baseScale starts at 1. The
		/// Ground material's shader is replaced before groundFlasher is built on that renderer.
		/// </summary>
		public BombExplodeEffectParticle(Transform fx_Transform, int group, int num) : base(BasePreAnimatedParticle.ApplyScale(fx_Transform, 1f), group, num)
		{
			this.animation[ParticleData.hml[this.apad()]].speed = 1f;
			this.remainingTime /= 1f;
			this.explodeFlasher = new Flasher(this.oc.GetComponentInChildren<Renderer>(), ParticleData.hmu, 0.6f, 1f, 0f, FlashCustomizer.SLOW, null, 0f, true);
			this.oc.Find("Ground").GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");
			this.groundFlasher = new Flasher(this.oc.Find("Ground").GetComponent<MeshRenderer>(), ParticleData.hmu, 0.6f, 1f, 0f, FlashCustomizer.SLOW, null, 0f, true);
		}

		/// <summary>
		/// Lasts only until the next Spawn, which restores the Ground scale to baseScale.
		/// </summary>
		public void HideGround()
		{
			this.oc.Find("Ground").localScale = Vector3.zero;
		}

		/// <summary>
		/// Runs the base spawn first, then shows the Ground again at baseScale, undoing any
		/// HideGround from the previous use.
		/// </summary>
		public override void Spawn(Vector3 pos, bool faceRight)
		{
			base.Spawn(pos, faceRight);
			this.oc.Find("Ground").localScale = Vector3.one * this.baseScale;
		}

		/// <summary>
		/// Replaces the base update chain entirely. Each frame it counts down; once remainingTime
		/// is 1.25 or less and explodeFlasher.aozx() is false, it calls aozw(1) on both flashers,
		/// and it updates both every frame. For example, a lifetime of 2 from Spawn reaches 1.25
		/// after 0.75 seconds of updates.
		/// </summary>
		public override void UpdateParticle()
		{
			if (this.od())
			{
				this.remainingTime -= Time.deltaTime;
				if (this.remainingTime <= 1.25f && !this.explodeFlasher.aozx())
				{
					this.explodeFlasher.aozw(1);
					this.groundFlasher.aozw(1);
				}
				this.explodeFlasher.Update();
				this.groundFlasher.Update();
			}
		}

		/// <summary>
		/// Repeats the base steps instead of calling base.Recollect, then calls mp() on both
		/// flashers. Any change to the base steps has to be copied here as well.
		/// </summary>
		public override void Recollect()
		{
			if (!this.ob)
			{
				throw new MoleExceptions.InvalidStateException();
			}
			this.ob = false;
			this.oc.TransformPositionXToAbs(-10000f);
			this.animation[ParticleData.hml[this.apad()]].time = 0f;
			this.animation.Stop();
			this.explodeFlasher.mp();
			this.groundFlasher.mp();
		}

		/// <summary>
		/// Values 1 to 5 load the matching material onto Explode_Skin. Any other value keeps the
		/// current material, so a color set for one use stays until it is changed.
		/// </summary>
		public void SetEffectColor(int effectColor)
		{
			int num = effectColor;
			switch (num)
			{
			case 1:
				this.oc.Find("Explode_Skin").renderer.material = (AssetBundleManager.abl().apbh("Effect/Particle/ExplodeEffect1") as Material);
				break;
			case 2:
				this.oc.Find("Explode_Skin").renderer.material = (AssetBundleManager.abl().apbh("Effect/Particle/ExplodeEffect2") as Material);
				break;
			case 3:
				this.oc.Find("Explode_Skin").renderer.material = (AssetBundleManager.abl().apbh("Effect/Particle/ExplodeEffect3") as Material);
				break;
			case 4:
				this.oc.Find("Explode_Skin").renderer.material = (AssetBundleManager.abl().apbh("Effect/Particle/ExplodeEffect4") as Material);
				break;
			case 5:
				this.oc.Find("Explode_Skin").renderer.material = (AssetBundleManager.abl().apbh("Effect/Particle/ExplodeEffect5") as Material);
				break;
			}
		}

		/// <summary>
		/// Also updates baseScale, so later Spawn calls use this size for the facing flip and for
		/// the Ground scale.
		/// </summary>
		public void SetEffectScale(float effectScale)
		{
			this.baseScale = effectScale;
			this.oc.localScale = Vector3.one * this.baseScale;
		}
		private const float FlashStartTime = 1.25f;

		private const float AnimationSpeed = 1f;

		protected Flasher explodeFlasher;

		protected Flasher groundFlasher;
    }

    /// <summary>
    /// A spawn effect with two flashers, on the first MeshRenderer child and the first
    /// SkinnedMeshRenderer child, that start together once 0.7 seconds or less remain.
    /// </summary>
    public class BornEffectParticle : BasePreAnimatedParticle
	{
		public BornEffectParticle(Transform fx_Transform, int group, int num) : base(fx_Transform, group, num)
		{
			this.meshFlasher = new Flasher(this.oc.GetComponentInChildren<MeshRenderer>(), ParticleData.hms, 0.7f, 0.1f, 0f, FlashCustomizer.SLOW, null, 0f, true);
			this.skinFlasher = new Flasher(this.oc.GetComponentInChildren<SkinnedMeshRenderer>(), ParticleData.hms, 0.7f, 0.1f, 0f, FlashCustomizer.SLOW, null, 0f, true);
		}

		/// <summary>
		/// After the base spawn, records the facing, sets the _Emission color on both renderers
		/// according to the flag, and then flattens the X scale to 0. The flattened scale lasts
		/// until the first UpdateParticle, which restores plus or minus baseScale from facingRight.
		/// </summary>
		public void SpawnWithEmission(Vector3 pos, bool faceRight, bool notIncludeAngleElementAffinity)
		{
			base.Spawn(pos, faceRight);
			this.facingRight = faceRight;
			if (notIncludeAngleElementAffinity)
			{
				this.oc.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor("_Emission", new Color(0.12f, 0f, 0.2f, 0.392f));
				this.oc.GetComponentInChildren<MeshRenderer>().material.SetColor("_Emission", new Color(0.255f, 0.015f, 0.172f, 0.392f));
			}
			else
			{
				this.oc.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor("_Emission", new Color(0.392f, 0.392f, 0.392f, 0.392f));
				this.oc.GetComponentInChildren<MeshRenderer>().material.SetColor("_Emission", new Color(0.392f, 0.392f, 0.392f, 0.392f));
			}
			this.oc.TransformScaleXToAbs(0f);
		}

		public override void UpdateParticle()
		{
			if (this.od())
			{
				this.remainingTime -= Time.deltaTime;
				if (this.remainingTime <= 0.7f && !this.meshFlasher.aozx())
				{
					this.meshFlasher.aozw(1);
					this.skinFlasher.aozw(1);
				}
				this.meshFlasher.Update();
				this.skinFlasher.Update();
				// The restore triggers only while the X scale is exactly 0, which
				// SpawnWithEmission sets. A plain Spawn leaves the scale nonzero, so facingRight
				// is not read then.
				if (this.oc.localScale.x == 0f)
				{
					if (this.facingRight)
					{
						this.oc.TransformScaleXToAbs(this.baseScale);
					}
					else
					{
						this.oc.TransformScaleXToAbs(-this.baseScale);
					}
				}
			}
		}

		/// <summary>
		/// Repeats the base steps rather than calling base.Recollect, then calls mp() on both
		/// flashers.
		/// </summary>
		public override void Recollect()
		{
			if (!this.ob)
			{
				throw new MoleExceptions.InvalidStateException();
			}
			this.ob = false;
			this.oc.TransformPositionXToAbs(-10000f);
			this.animation[ParticleData.hml[this.apad()]].time = 0f;
			this.animation.Stop();
			this.meshFlasher.mp();
			this.skinFlasher.mp();
		}
		private const float FlashStartTime = 0.7f;

		protected Flasher meshFlasher;

		protected Flasher skinFlasher;

		/// <summary>
		/// Set only by SpawnWithEmission and read only by the scale restore in UpdateParticle.
		/// </summary>
		protected bool facingRight;
    }

    /// <summary>
    /// A laser that loops a middle section of its clip, can follow an ICollision target, freezes
    /// while monsters are paused and starts a gun flasher once 0.1 seconds or less remain.
    /// </summary>
    public class BossLaserEffectParticle : BasePreAnimatedParticle
	{
		/// <summary>
		/// ApplyScale with 0.5 runs before the base constructor, so baseScale is 0.5. laserState
		/// caches the clip's AnimationState for the loop jumps.
		/// </summary>
		public BossLaserEffectParticle(Transform fx_Transform, int group, int num) : base(BasePreAnimatedParticle.ApplyScale(fx_Transform, 0.5f), group, num)
		{
			this.laserState = this.animation[ParticleData.hml[this.apad()]];
			this.laserState.speed = 1f;
			this.remainingTime /= 1f;
			this.gunFlasher = new Flasher(this.oc.Find("BossLaserGun_Skin").GetComponent<SkinnedMeshRenderer>(), ParticleData.hnm, 0.1f, 1f, 0f, FlashCustomizer.SLOW, null, 0f, true);
		}

		public override void UpdateParticle()
		{
			if (this.od())
			{
				// While MonsterPaused() is true, the clip speed is set to 0 and nothing else runs.
				// The timer, the following and the flasher all freeze, so no lifetime is used up
				// during the pause.
				if (MonoBasicLevel.levelManager.MonsterPaused())
				{
					if (ParticleData.hml[this.apad()] != null)
					{
						this.animation[ParticleData.hml[this.apad()]].speed = 0f;
					}
				}
				else
				{
					if (ParticleData.hml[this.apad()] != null)
					{
						this.animation[ParticleData.hml[this.apad()]].speed = 1f;
					}
					// Jumps back while carrying the overshoot: a time of 0.9 becomes 0.583 + 0.033
					// = 0.616. Spawn sets loopCount to 1, so at most nine jumps happen before the
					// clip may run past 0.867.
					if (this.laserState.time > 0.867f && this.loopCount < 10)
					{
						this.loopCount++;
						this.laserState.time = 0.583f + (this.laserState.time - 0.867f);
					}
					// Follows only a live target. Once IsAlive() is false, the laser stays where
					// it was last placed.
					if (this.target != null && this.target.IsAlive())
					{
						this.oc.position = this.target.GetPosition() + this.targetOffset;
					}
					this.remainingTime -= Time.deltaTime;
					if (this.remainingTime <= 0.1f && !this.gunFlasher.aozx())
					{
						this.gunFlasher.aozw(1);
					}
					this.gunFlasher.Update();
				}
			}
		}

		/// <summary>
		/// Resets the loop count and offset after the base spawn, but keeps any target from a
		/// previous use.
		/// </summary>
		public override void Spawn(Vector3 pos, bool faceRight)
		{
			base.Spawn(pos, faceRight);
			this.loopCount = 1;
			this.targetOffset = Vector3.zero;
		}

		public override void Recollect()
		{
			if (!this.ob)
			{
				throw new MoleExceptions.InvalidStateException();
			}
			this.ob = false;
			this.oc.TransformPositionXToAbs(-10000f);
			this.animation[ParticleData.hml[this.apad()]].time = 0f;
			this.animation.Stop();
			this.gunFlasher.mp();
		}

		/// <summary>
		/// Spawn zeroes targetOffset, so this must be called after Spawn for the offset to last. A
		/// null argument leaves the previous target and offset in place.
		/// </summary>
		public void AttachTo(ICollision targetObject)
		{
			if (targetObject != null)
			{
				this.target = targetObject;
				this.targetOffset = this.oc.position - this.target.GetPosition();
			}
		}
		private const float FlashStartTime = 0.1f;

		private const float AnimationSpeed = 1f;

		protected ICollision target;

		protected Vector3 targetOffset;

		/// <summary>
		/// Counts the loop jumps plus the first pass; UpdateParticle stops jumping once it reaches
		/// 10.
		/// </summary>
		protected int loopCount;

		protected AnimationState laserState;

		protected Flasher gunFlasher;
    }

    /// <summary>
    /// An electric effect with a looping sound that pauses and resumes with the monster pause. A
    /// flasher starts once 0.33 seconds or less remain.
    /// </summary>
    public class BossPlayerElectEffectParticle : BasePreAnimatedParticle
	{
		/// <summary>
		/// Instantiates its own sound object from the asset bundle and sets it to loop, so each
		/// particle owns one AudioSource that Clear has to destroy.
		/// </summary>
		public BossPlayerElectEffectParticle(Transform fx_Transform, int group, int num) : base(BasePreAnimatedParticle.ApplyScale(fx_Transform, 1f), group, num)
		{
			this.animation[ParticleData.hml[this.apad()]].speed = 1f;
			this.remainingTime /= 1f;
			this.electFlasher = new Flasher(this.oc.GetComponentInChildren<Renderer>(), ParticleData.hna, 0.34f, 1f, 0f, FlashCustomizer.SLOW, null, 0f, true);
			this.electSound = (Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPCEffect/ElectGeneral")) as GameObject).GetComponent<AudioSource>();
			this.electSound.loop = true;
		}

		public override void UpdateParticle()
		{
			if (this.od())
			{
				// Unlike the laser, this effect keeps its timer and flasher running while paused;
				// only the clip speed and the sound stop.
				if (MonoBasicLevel.levelManager.MonsterPaused())
				{
					if (ParticleData.hml[this.apad()] != null)
					{
						this.animation[ParticleData.hml[this.apad()]].speed = 0f;
					}
					if (this.electSound.isPlaying)
					{
						this.electSound.Pause();
					}
				}
				else
				{
					if (ParticleData.hml[this.apad()] != null)
					{
						this.animation[ParticleData.hml[this.apad()]].speed = 1f;
					}
					// AudioSource.time keeps its position after Pause and returns to 0 after Stop.
					// So this resumes only a sound that was paused mid-play, and only when sound
					// is not muted.
					if (this.electSound.time != 0f && !AudioGeneralLogicV2.IsSoundMute() && !this.electSound.isPlaying)
					{
						this.electSound.Play();
					}
				}
				this.remainingTime -= Time.deltaTime;
				if (this.remainingTime <= 0.33f && !this.electFlasher.aozx())
				{
					this.electFlasher.aozw(1);
				}
				this.electFlasher.Update();
			}
		}

		/// <summary>
		/// Starts the sound only when not muted. If it was muted at spawn, the resume check later
		/// finds time 0 and never starts it during this use.
		/// </summary>
		public override void Spawn(Vector3 pos, bool faceRight)
		{
			base.Spawn(pos, faceRight);
			if (!AudioGeneralLogicV2.IsSoundMute())
			{
				this.electSound.Play();
			}
		}

		/// <summary>
		/// Repeats the base steps, calls mp() on the flasher and stops the sound if it is playing.
		/// </summary>
		public override void Recollect()
		{
			if (!this.ob)
			{
				throw new MoleExceptions.InvalidStateException();
			}
			this.ob = false;
			this.oc.TransformPositionXToAbs(-10000f);
			this.animation[ParticleData.hml[this.apad()]].time = 0f;
			this.animation.Stop();
			this.electFlasher.mp();
			if (this.electSound.isPlaying)
			{
				this.electSound.Stop();
			}
		}

		/// <summary>
		/// Stops and destroys the separately instantiated sound object before the base teardown.
		/// </summary>
		public override void Clear()
		{
			if (this.electSound != null)
			{
				this.electSound.Stop();
				Object.Destroy(this.electSound.gameObject);
			}
			base.Clear();
		}
		private const float FlashStartTime = 0.33f;

		private const float AnimationSpeed = 1f;

		protected Flasher electFlasher;

		protected AudioSource electSound;
    }

    /// <summary>
    /// A seal effect whose RingSkin and BossBackTag each get a flasher; both start once 0.5 seconds
    /// or less remain.
    /// </summary>
    public class BossSealEffectParticle : BasePreAnimatedParticle
	{
		public BossSealEffectParticle(Transform fx_Transform, int group, int num) : base(BasePreAnimatedParticle.ApplyScale(fx_Transform, 1f), group, num)
		{
			this.animation[ParticleData.hml[this.apad()]].speed = 1f;
			this.remainingTime /= 1f;
			this.flashers = new Flasher[2];
			this.flashers[0] = new Flasher(this.oc.Find("RingSkin").GetComponent<SkinnedMeshRenderer>(), ParticleData.hnc, 0.34f, 1f, 0f, FlashCustomizer.SLOW, null, 0f, true);
			this.flashers[1] = new Flasher(this.oc.Find("BossBackTag").GetComponent<MeshRenderer>(), ParticleData.hnc, 0.34f, 1f, 0f, FlashCustomizer.SLOW, null, 0f, true);
		}

		/// <summary>
		/// Each flasher is started on its own aozx() check, so one that is already running does not
		/// keep the other from starting.
		/// </summary>
		public override void UpdateParticle()
		{
			if (this.od())
			{
				this.remainingTime -= Time.deltaTime;
				if (this.remainingTime <= 0.5f && !this.flashers[0].aozx())
				{
					this.flashers[0].aozw(1);
				}
				if (this.remainingTime <= 0.5f && !this.flashers[1].aozx())
				{
					this.flashers[1].aozw(1);
				}
				this.flashers[0].Update();
				this.flashers[1].Update();
			}
		}

		/// <summary>
		/// Repeats the base steps rather than calling base.Recollect, then calls mp() on both
		/// flashers.
		/// </summary>
		public override void Recollect()
		{
			if (!this.ob)
			{
				throw new MoleExceptions.InvalidStateException();
			}
			this.ob = false;
			this.oc.TransformPositionXToAbs(-10000f);
			this.animation[ParticleData.hml[this.apad()]].time = 0f;
			this.animation.Stop();
			this.flashers[0].mp();
			this.flashers[1].mp();
		}
		private const float FlashStartTime = 0.5f;

		private const float AnimationSpeed = 1f;

		/// <summary>
		/// Index 0 holds the RingSkin flasher and index 1 the BossBackTag flasher.
		/// </summary>
		protected Flasher[] flashers;
	}
}
