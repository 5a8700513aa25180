using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// A pet in a level: its model, the player it belongs to, its animator and sounds, its faces and
	/// its skills. Each frame it reads which animator state it is in (ryr, by the state codes: 1 born,
	/// 11 and 12 idle, 21 run, 101 and 102 attack, 201 super), runs its own errand (rzc) and the step
	/// of that state; in the run state it picks where to go (rxp), sets its speed (rxq) and walks
	/// there. An action the pet is asked for (ryu) is consumed once its animation is reached. Its
	/// super skill is ready once its cooldown (rzf) has run, and TriggerSkill uses it.
	/// </summary>
	public class BasePet : IEntity, ICollision, IAttackerV2
	{
		/// <summary>How far to the side of and behind its owner the pet keeps, and where it lands when it jumps back.</summary>
		protected static readonly Vector3 FOLLOW_OFFSET = new Vector3(-80f, 0f, 20f);
		protected const float SKILL_COOLDOWN = 20f;
		private const int KIND_RANGE = 100;
		private const int RADIUS = 30;
		public const float ATTACK_PER_LEVEL = 10f;
		private const float CRITICAL_RATIO = 2f;

		/// <summary>The state codes of the pet's animator.</summary>
		public const int STATE_BORN = 1;
		public const int STATE_IDLE_1 = 11;
		public const int STATE_IDLE_2 = 12;
		public const int STATE_RUN = 21;
		public const int STATE_ATTACK_1 = 101;
		public const int STATE_ATTACK_2 = 102;
		public const int STATE_SUPER = 201;

		/// <summary>The owner, the model's transform and the face manager.</summary>
		protected BasicPlayer rxh;
		protected Transform rxj;
		protected CharacterFaceManager rwz;

		/// <summary>The pet's tuning, read from its data table: rxl seconds between searches for
		/// something to fetch, rxo seconds between picks of a new place to go, rxt the distance from
		/// the owner past which the pet jumps back beside it, rxu the distance to its goal past which
		/// it hurries, rxv and rxw its walking and hurrying speeds, rxx how far from the owner a thing
		/// it fetches may lie, rxy the distance inside which it creeps; ryj, rxz and rya as the kind of
		/// pet reads them.</summary>
		protected float ryj;
		protected float rxl;
		protected float rxo;
		protected float rxt;
		protected float rxu;
		protected float rxv;
		protected float rxw;
		protected float rxx;
		protected float rxy;
		protected float rxz;
		protected float rya;

		/// <summary>How hard the body shakes and how often the pet greets, for its idle show.</summary>
		protected float rxa = 0.8f;
		protected float rxb = 5f;
		/// <summary>Whether the faces are still to be built.</summary>
		protected bool rxd = true;
		/// <summary>The cut-in shown when the super starts.</summary>
		protected CutInInfo rxi;
		/// <summary>What the pet is after: a good to fetch or an enemy.</summary>
		protected ICollision rxk;
		/// <summary>The search and wander countdowns.</summary>
		protected float rxm;
		protected float rxn;
		/// <summary>Where the pet is going, its speed and the speed it eases toward.</summary>
		protected Vector3 rxp;
		protected float rxq;
		protected float rxr;
		/// <summary>Whether it passes through others as recorded, floats, and passes through them now.</summary>
		protected bool ryb;
		protected bool ryc;
		protected bool ryd;
		/// <summary>The layer the pet's effects draw on, and where its bubble sits above it.</summary>
		protected int ryf;
		protected Vector3 ryg;
		/// <summary>The pet's attack at its level; its skills scale from it.</summary>
		protected SafeFloat ryl;
		/// <summary>The pet's sounds by key.</summary>
		protected Dictionary<int, AudioSource> ryo;
		protected Animator ryp;
		/// <summary>The action asked for as this frame began, the animator's state code, and the action asked for.</summary>
		protected int ryq;
		protected int ryr = STATE_RUN;
		protected int ryu;
		/// <summary>The actions the pet can be asked for, by code.</summary>
		protected Dictionary<int, PetActionData> ryv;
		/// <summary>The scale of the pet's super effects.</summary>
		protected float ryz = 1f;
		/// <summary>The pet's own errand each frame: fetching, looking for a target.</summary>
		protected Action rzc;
		/// <summary>What is left of the super's cooldown.</summary>
		protected float rzf;

		// The pet's members under the names the pets written with long names use for them.
		protected BasicPlayer m_Master { get { return rxh; } set { rxh = value; } }
		protected Transform m_PetObj { get { return rxj; } set { rxj = value; } }
		protected Transform petRoot { get { return rxj; } set { rxj = value; } }
		protected CharacterFaceManager m_FaceManager { get { return rwz; } set { rwz = value; } }
		protected CharacterFaceManager faceManager { get { return rwz; } set { rwz = value; } }
		protected Animator m_PetAnimator { get { return ryp; } set { ryp = value; } }
		protected Dictionary<int, AudioSource> m_AudioMap { get { return ryo; } set { ryo = value; } }
		protected int m_CurState { get { return ryr; } set { ryr = value; } }
		protected int m_LastPetState { get { return ryq; } set { ryq = value; } }
		protected int m_UsingSlot_ID { get { return ryu; } set { ryu = value; } }
		protected Vector3 actorForward { get { return ryg; } set { ryg = value; } }
		protected Vector3 LocalHealthBarUiPos { get { return ryg; } set { ryg = value; } }
		protected bool needIgnoreCollision { get { return ryd; } set { ryd = value; } }
		protected bool recordNeedIgnoreCollision { get { return ryb; } set { ryb = value; } }
		protected bool isFloating { get { return ryc; } set { ryc = value; } }
		protected float shakeBodyAnimRefValue { get { return rxa; } set { rxa = value; } }
		protected float greetingAnimInterval { get { return rxb; } set { rxb = value; } }
		protected SafeFloat baseAttack { get { return ryl; } set { ryl = value; } }
		protected void ChangeFace(int faceId) { rzm(faceId); }
		protected PetMeta getPetMeta() { return apmc(); }
		protected PetMeta GetPetMeta() { return apmc(); }
		protected Vector3 getActorPosition() { return __nbd4fc42a21f1f860a1030e6e(); }
		protected Transform _modelTransform { get { return rxj; } set { rxj = value; } }
		protected Animator animator { get { return ryp; } set { ryp = value; } }
		protected Animator _animator { get { return ryp; } set { ryp = value; } }
		protected int contorlingFSM { get { return ryr; } set { ryr = value; } }
		protected int _curAnimatorHashID { get { return ryr; } set { ryr = value; } }
		protected int UpdatedFSM { get { return ryq; } set { ryq = value; } }
		protected int _curAnimatorHashName { get { return ryq; } set { ryq = value; } }
		protected int currFSMAttackIndex { get { return ryu; } set { ryu = value; } }
		protected int _tickCounter { get { return ryu; } set { ryu = value; } }
		protected Vector3 _growthAttrOffset { get { return ryg; } set { ryg = value; } }
		protected SafeFloat _curAttack { get { return ryl; } set { ryl = value; } }
		protected CutInInfo petCutInData { get { return rxi; } set { rxi = value; } }
		protected CutInInfo _cutInMeta { get { return rxi; } set { rxi = value; } }
		protected float m_HitFaceMinInterval { get { return rxa; } set { rxa = value; } }
		protected float m_HitFaceMinSpace { get { return rxb; } set { rxb = value; } }
		protected void SetFaceState(int faceId) { rzm(faceId); }
		// What is left of the super's cooldown, and its length, as the super's state sets them.
		protected float faceInterval { get { return rzf; } set { rzf = value; } }
		protected float m_LastSPSkillTime { get { return rzf; } set { rzf = value; } }
		protected float _curWaitAttackTarget { get { return rzf; } set { rzf = value; } }
		protected float GetFaceInterval() { return apmd(); }
		protected float getCurSkillLevel() { return apmd(); }
		protected float GetSuperAttackTarget() { return apmd(); }
		// The faces' priorities (faceIdentity): normal, blink, hurt, with the owner, dying (the last face, as Pet_03/04's).
		protected const int faceNormal = 0;
		protected const int faceNormal2 = 1;
		protected const int faceHurt = 2;
		protected const int faceWithMaster = 3;
		protected const int faceDie = 4;
		/// <summary>The owner's events as a kind of pet takes them: whether the owner's going takes the pet
		/// along, what the pet runs each frame as it keeps up with its owner, and the owner it keeps up with.</summary>
		protected bool m_Master_Event_DestroyAttachedPet;
		protected Action m_Master_Event_SyncPosition;
		protected BasicPlayer m_OwnEntity;
		// The eleven tuning values, in the order the pets' data loads copy them.
		protected float MaxHealth { get { return ryj; } set { ryj = value; } }
		protected float m_PetData { get { return ryj; } set { ryj = value; } }
		protected float _roundAttackDelay { get { return ryj; } set { ryj = value; } }
		protected float Defense { get { return rxl; } set { rxl = value; } }
		protected float m_PetSkin { get { return rxl; } set { rxl = value; } }
		protected float _standRunStVelocity { get { return rxl; } set { rxl = value; } }
		protected float BaseAttackDelta { get { return rxo; } set { rxo = value; } }
		protected float m_BornSkill { get { return rxo; } set { rxo = value; } }
		protected float _standRunStDist { get { return rxo; } set { rxo = value; } }
		protected float AttackAltitude { get { return rxt; } set { rxt = value; } }
		protected float m_IdleSkill { get { return rxt; } set { rxt = value; } }
		protected float _moveMaxSpeed { get { return rxt; } set { rxt = value; } }
		protected float FloatSpeed { get { return rxu; } set { rxu = value; } }
		protected float m_WithMasterSkill { get { return rxu; } set { rxu = value; } }
		protected float _moveMinSpeed { get { return rxu; } set { rxu = value; } }
		protected float MoveDamping { get { return rxv; } set { rxv = value; } }
		protected float m_NormalAttackSkill { get { return rxv; } set { rxv = value; } }
		protected float _moveAcceleration { get { return rxv; } set { rxv = value; } }
		protected float StayEnergy { get { return rxw; } set { rxw = value; } }
		protected float m_WaveAttackSkill { get { return rxw; } set { rxw = value; } }
		protected float _moveDeceleration { get { return rxw; } set { rxw = value; } }
		protected float MoveEnergy { get { return rxx; } set { rxx = value; } }
		protected float m_SuperSkill { get { return rxx; } set { rxx = value; } }
		protected float _lowSmoothTime { get { return rxx; } set { rxx = value; } }
		protected float SuperEnergy { get { return rxy; } set { rxy = value; } }
		protected float m_BattleHurtSkill { get { return rxy; } set { rxy = value; } }
		protected float _highSmoothTime { get { return rxy; } set { rxy = value; } }
		protected float TargetDetectRadiusSqr { get { return rxz; } set { rxz = value; } }
		protected float m_FaintSkill { get { return rxz; } set { rxz = value; } }
		protected float _flyDragAcceleration { get { return rxz; } set { rxz = value; } }
		protected float AttackInterval { get { return rya; } set { rya = value; } }
		protected float m_DeadSkill { get { return rya; } set { rya = value; } }
		protected float _attackAccuracy { get { return rya; } set { rya = value; } }

		public HPPet hpState;
		private readonly int petId;
		private readonly int level;

		public BasePet(GameObject model, int petId, int posIndex, int isClone, int level, BasicPlayer owner)
		{
			this.petId = petId;
			this.level = level;
			rxh = owner;
			rxj = model.transform;
			hpState = new HPPet(petId % KIND_RANGE);
			rzf = SKILL_COOLDOWN;
			ryl = new SafeFloat(ATTACK_PER_LEVEL * Mathf.Max(level, 1));
			ryp = model.GetComponentInChildren<Animator>();
			ryv = new Dictionary<int, PetActionData>();
			ryv.Add(STATE_IDLE_1, new PetActionData(false, 0f, 0f));
			ryv.Add(STATE_IDLE_2, new PetActionData(false, 0f, 0f));
			ryv.Add(STATE_ATTACK_1, new PetActionData(true, 300f, 60f));
			ryv.Add(STATE_ATTACK_2, new PetActionData(true, 300f, 60f));
			ryv.Add(STATE_SUPER, new PetActionData(true, 600f, 100f));
			ryf = 39;
			ryg = new Vector3(0f, 100f, -10f);
			if (owner != null)
			{
				rxj.position = owner.__nbd4fc42a21f1f860a1030e6e() + FOLLOW_OFFSET;
			}
			rxp = rxj.position;
			InitPetBone();
			__nc42522128b49193de8cd45d8();
			PetMeta meta = apmc();
			for (int i = 0; i < meta.GetPropCount(); i++)
			{
				if (!string.IsNullOrEmpty(meta.__ne77b9a9ae9e30b0dbdb6f510(i)))
				{
					__n7306c1520838bd3b312946c6(i);
				}
			}
			UpdateAdditiveTalent();
			UpdateNurturantTalent();
			__n9b0d9ea2b13953454052944b();
			__naa41ac85f24472e7b23a6429();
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

		// The pet as a body in the level: its reach, size and kind, and that it is there while its owner is.
		public int __nca358758f6d27e6cf4527293() { return RADIUS; }
		public int __n452ba1ddef80246c48be7690() { return 0; }
		public int __ne77b9a9ae9e30b0dbdb6f510() { return RADIUS; }
		public int __n2f0fd1e89b8de1d57292742e() { return 0; }
		public virtual int __n2b4c342f5433ebe591a1da77() { return __ndbc1b4c900ffe48d575b5da5(); }
		public float __n01ba4719c80b6fe911b091a7() { return 1f; }
		public virtual bool __ne7cf46a078fed4fafd0b5e3a() { return rxh != null && rxh.IsAlive(); }
		public int __nce43ee4403938454977cd110() { return petId; }

		/// <summary>Whether the pet faces left (toward -x).</summary>
		public bool __n1f18d650d205d71d934c3646()
		{
			return rxj.localEulerAngles.y == 0f;
		}

		/// <summary>Turns the pet toward the side the sign of the given x distance points to; zero keeps its facing.</summary>
		protected void apmi(float dx)
		{
			if (dx > 0f)
			{
				TransformExtension.aoqs(rxj, 180f);
			}
			else if (dx < 0f)
			{
				TransformExtension.aoqs(rxj, 0f);
			}
		}

		/// <summary>The pet's meta: its level and skills.</summary>
		protected PetMeta apmc()
		{
			return PetMeta.GetPetMeta(petId) ?? new PetMeta(petId, 1);
		}

		/// <summary>The length of the super's cooldown.</summary>
		protected float apmd()
		{
			return SKILL_COOLDOWN;
		}

		/// <summary>Shows the face of the given id.</summary>
		protected void rzm(int faceId)
		{
			if (rwz != null)
			{
				rwz.kji(faceId);
			}
		}

		/// <summary>Plays the sound of the given key, after the given delay in seconds.</summary>
		protected void rzl(int key, float delay)
		{
			AudioSource source;
			if (ryo == null || !ryo.TryGetValue(key, out source) || AudioGeneralLogicV2.IsSoundMute())
			{
				return;
			}
			if (delay > 0f)
			{
				source.Play((ulong)(delay * 44100f));
			}
			else
			{
				source.Play();
			}
		}

		/// <summary>The sound of the given key, as a keyframe plays it.</summary>
		public void PlaySound(int key, float delay)
		{
			rzl(key, delay);
		}

		/// <summary>Asks the animator for the action of the given code.</summary>
		protected void rzk(int action)
		{
			ryu = action;
			if (ryp != null)
			{
				ryp.SetInteger("Action", action);
			}
		}

		/// <summary>Whether this pet's owner is the player on this device: only its pet turns up items and strikes the level's objects, so they are made once.</summary>
		protected bool rzk()
		{
			return rxh != null && rxh.IsMainPlayer();
		}

		/// <summary>The action asked for has been taken up.</summary>
		protected void rzv()
		{
			ryu = 0;
			if (ryp != null)
			{
				ryp.SetInteger("Action", 0);
			}
		}

		/// <summary>Picks a new place to go, somewhere beside the owner.</summary>
		protected void rzp()
		{
			if (rxh == null)
			{
				return;
			}
			rxp = rxh.__nbd4fc42a21f1f860a1030e6e();
			rxp.x += UnityEngine.Random.Range(-rxu, rxu);
			rxp.z += UnityEngine.Random.Range(-rxu, rxu) * 0.5f;
		}

		/// <summary>The pet's default errand: it keeps an eye on the nearest enemy of its owner's, within its reach.</summary>
		protected void rzr()
		{
			if (rxh == null)
			{
				return;
			}
			ICollision target = rxh.apoh();
			if (target != null && target.__ne7cf46a078fed4fafd0b5e3a() && Vector3.Distance(target.__nbd4fc42a21f1f860a1030e6e(), rxh.__nbd4fc42a21f1f860a1030e6e()) <= __n17564af7f02d007fde572f14())
			{
				rxk = target;
			}
			else
			{
				rxk = null;
			}
		}

		/// <summary>The attack level of a hit: critical or normal.</summary>
		public AttackData.AttackLevel rzj(bool critical)
		{
			return critical ? AttackData.AttackLevel.AL_CRI : AttackData.AttackLevel.Normal;
		}

		/// <summary>Rolls a critical hit at the given chance.</summary>
		public bool __n218dce40be32f613cff79013(float chance)
		{
			return UnityEngine.Random.value < chance;
		}

		/// <summary>The damage of a hit, doubled when critical.</summary>
		public float __n37bb3b15f28a17babc239305(float damage, bool critical)
		{
			return critical ? damage * CRITICAL_RATIO : damage;
		}

		/// <summary>The move tuning of the pets' tables (Pet_10_Data, Pet_21_Data), for a kind of pet that
		/// has no table of its own.</summary>
		protected void SetDefaultMoveTuning()
		{
			ryj = 100f;
			rxl = 1f;
			rxo = 2f;
			rxt = 1000f;
			rxu = 300f;
			rxv = 120f;
			rxw = 270f;
			rxx = 600f;
			rxy = 30f;
			rxz = 250000f;
			rya = 1f;
		}

		/// <summary>The owner's opponents within the given radius of a point on the ground.</summary>
		protected List<ICollision> EnemiesAround(Vector3 center, float radius)
		{
			if (rxh == null)
			{
				return new List<ICollision>();
			}
			return CollisionManager.kjs(center.x, center.z, EntityData.nvl(rxh.IsAlly()), radius);
		}

		/// <summary>Where the pet aims: the enemy it keeps an eye on, or with none the point ahead of it at its reach.</summary>
		protected Vector3 AimPoint()
		{
			if (__n0d8956e2d0bb1d75564b4539())
			{
				return rxk.__nbd4fc42a21f1f860a1030e6e();
			}
			Vector3 ahead = __nbd4fc42a21f1f860a1030e6e();
			ahead.x += __n1f18d650d205d71d934c3646() ? -__n17564af7f02d007fde572f14() : __n17564af7f02d007fde572f14();
			return ahead;
		}

		/// <summary>A strike of the pet's skill at a point: the owner's opponents within the radius take
		/// the damage (doubled when critical) and the stagger, as the pets' keyframe hits deal them.</summary>
		protected BasePetAttack StrikeAt(Vector3 position, float damage, float radius, float stagger, float critical)
		{
			bool isCritical = __n218dce40be32f613cff79013(critical);
			AttackData attackData = new AttackData(this, __n37bb3b15f28a17babc239305(damage, isCritical), __n1f18d650d205d71d934c3646(), true, stagger, 0f, AttackData.AttackFeature.EMPTY, AttackData.AttackType.Damage, AttackData.AttackSource.Skill, AttackData.AttackRange.SMALL, AttackData.AttackMode.SINGLE, rzj(isCritical));
			return MonoBasicLevel.levelManager.arnr().agvv(position, this, new AttackShape_Range(radius, 1f, 1f), new List<int> { 1 }, attackData, 0.1f, 0f, 0.15f, 0f, null, null);
		}

		// The distances and speeds the move rules read from the tuning.
		protected float __n0b4c14f59eb1ee3364b19cd8() { return rxt; }
		protected float __n29fc79494a0048a5dce25209() { return rxu; }
		protected float __n30fc442b746fbdd8910df9c3() { return rxy; }
		protected float __nfb8da7eb5b1b399e7321179d() { return rxv; }
		protected float __n3c5f62aba990d251fa6309ec() { return rxw; }
		protected float __n17564af7f02d007fde572f14() { return rxx; }

		/// <summary>Jumps back beside the owner.</summary>
		protected void __n3c71c1a61228bd976f7a3e0f()
		{
			if (rxh != null)
			{
				rxj.position = rxh.__nbd4fc42a21f1f860a1030e6e() + FOLLOW_OFFSET;
			}
		}

		/// <summary>Walks toward rxp at speed rxq on the ground, never past it; height follows depth.</summary>
		protected void __n6273ce2923ece709dc889c21()
		{
			float dx = rxp.x - rxj.position.x;
			float dz = rxp.z - rxj.position.z;
			float distance = Mathf.Sqrt(dx * dx + dz * dz);
			if (distance <= 0f)
			{
				return;
			}
			float stepX = dx * rxq / distance * Time.deltaTime;
			float stepZ = dz * rxq / distance * Time.deltaTime;
			if (Mathf.Abs(stepX) > Mathf.Abs(dx))
			{
				stepX = dx;
			}
			if (Mathf.Abs(stepZ) > Mathf.Abs(dz))
			{
				stepZ = dz;
			}
			float z = rxj.position.z + stepZ;
			rxj.position = new Vector3(rxj.position.x + stepX, z * LevelConstants.agxh, z);
		}

		/// <summary>Looks where to go and which way to face.</summary>
		protected void __n49958ca2e72a5dc877c0fa9f()
		{
			__n453c5964ad7110b8e05e51d3();
		}

		/// <summary>Picks where to go: a point beside the owner, renewed every rxo seconds, and faces it.</summary>
		public virtual void __n453c5964ad7110b8e05e51d3()
		{
			__nba2aef4e8af127c8f0356848();
			apmi(rxp.x - rxj.position.x);
		}

		/// <summary>Runs the wander countdown; true while there is an owner to keep beside.</summary>
		protected virtual bool __nba2aef4e8af127c8f0356848()
		{
			if (rxh == null)
			{
				return false;
			}
			rxn -= Time.deltaTime;
			if (rxn <= 0f)
			{
				rxn = rxo;
				rzp();
			}
			return true;
		}

		/// <summary>Whether what the pet is after is still there to be had.</summary>
		public virtual bool __n0d8956e2d0bb1d75564b4539()
		{
			return rxk != null && rxk.__ne7cf46a078fed4fafd0b5e3a();
		}

		/// <summary>Sets the speed: hurrying when far from where it goes, walking when near; it jumps back when too far from its owner.</summary>
		protected virtual void __n44602a999abbebedf7de0ae1()
		{
			if (ryu != 0 && ryv.ContainsKey(ryu) && ryv[ryu].hoa)
			{
				rxq = __n3c5f62aba990d251fa6309ec();
				ryd = false;
				return;
			}
			ryd = ryb;
			if (rxh != null && Vector3.Distance(rxh.__nbd4fc42a21f1f860a1030e6e(), __nbd4fc42a21f1f860a1030e6e()) > __n0b4c14f59eb1ee3364b19cd8())
			{
				__n3c71c1a61228bd976f7a3e0f();
				rxp = __nbd4fc42a21f1f860a1030e6e();
				rxq = __nfb8da7eb5b1b399e7321179d();
				return;
			}
			rxr = Vector3.Distance(rxp, __nbd4fc42a21f1f860a1030e6e()) > __n29fc79494a0048a5dce25209() ? __n3c5f62aba990d251fa6309ec() : __nfb8da7eb5b1b399e7321179d();
			rxq = rxr;
		}

		/// <summary>One frame of the pet: the animator's state, its errand, the step of its state, its face and its cooldown.</summary>
		public virtual void __nc555eab45d08845ae9f10d45()
		{
			ryq = ryu;
			if (m_Master_Event_SyncPosition != null)
			{
				m_Master_Event_SyncPosition();
			}
			if (ryp != null)
			{
				__nca6c6588fa01171b20074034();
			}
			if (rzc != null)
			{
				rzc();
			}
			switch (ryr)
			{
				case STATE_BORN: __nf700d2c90e33a34b079f7004(); break;
				case STATE_IDLE_1: __na8e774a529ecac8cd402f402(); break;
				case STATE_IDLE_2: __n47f844a39ac23142445523cb(); break;
				case STATE_ATTACK_1: __n83cc0c779806c41457a9e876(); break;
				case STATE_ATTACK_2: __n2e02f7288d8ba05c1d03e7f5(); break;
				case STATE_SUPER: __n9385514d971afeefb74d9e1a(); break;
				default: __n27e585329a694b76ebd58676(); break;
			}
			if (rwz != null)
			{
				rwz.__nbd4fc42a21f1f860a1030e6e();
			}
			if (rzf > 0f)
			{
				rzf -= Time.deltaTime;
			}
		}

		// The steps of the animator's states; a kind of pet fills in those it acts in.
		protected virtual void __nf700d2c90e33a34b079f7004() { }
		protected virtual void __na8e774a529ecac8cd402f402() { __n49958ca2e72a5dc877c0fa9f(); }
		protected virtual void __n47f844a39ac23142445523cb() { __n49958ca2e72a5dc877c0fa9f(); }
		protected virtual void __n83cc0c779806c41457a9e876() { }
		protected virtual void __n2e02f7288d8ba05c1d03e7f5() { }
		protected virtual void __n9385514d971afeefb74d9e1a() { }

		/// <summary>The run state: look where to go, set the speed, walk.</summary>
		protected virtual void __n27e585329a694b76ebd58676()
		{
			__n49958ca2e72a5dc877c0fa9f();
			__n44602a999abbebedf7de0ae1();
			__n6273ce2923ece709dc889c21();
		}

		/// <summary>Reads the animator's state into ryr; a kind of pet maps its own states.</summary>
		protected virtual void __nca6c6588fa01171b20074034() { }

		/// <summary>Reads the animator's state by the state names of the given kind of pet (Born, Fly,
		/// Attack1, Attack2, Super): an attack asked for is taken up once its state is reached, and the
		/// super starts, with its cooldown, as its state is entered.</summary>
		protected void ReadAnimatorStates(string kindName)
		{
			int hash = ryp.GetCurrentAnimatorStateInfo(0).nameHash;
			string prefix = "BaseLayer." + kindName;
			if (hash == Animator.StringToHash(prefix + "Born"))
			{
				ryr = STATE_BORN;
			}
			else if (hash == Animator.StringToHash(prefix + "Fly"))
			{
				ryr = STATE_RUN;
			}
			else if (hash == Animator.StringToHash(prefix + "Attack1") || hash == Animator.StringToHash(prefix + "Attack2"))
			{
				int state = hash == Animator.StringToHash(prefix + "Attack1") ? STATE_ATTACK_1 : STATE_ATTACK_2;
				if (ryq == state)
				{
					rzv();
				}
				ryr = state;
			}
			else if (hash == Animator.StringToHash(prefix + "Super"))
			{
				if (ryq == STATE_SUPER)
				{
					rzv();
					__n67399f7b7b578ddfb367d6e7();
					rzf = apmd();
				}
				ryr = STATE_SUPER;
			}
		}

		/// <summary>Refreshes the follow point: by default the wander countdown's place beside the owner; a kind of pet that keeps its own follow point fills it in.</summary>
		protected virtual void __nf67213595624d183689a4109() { __nba2aef4e8af127c8f0356848(); }

		/// <summary>Sets the tuning a kind of pet keeps apart from its data table.</summary>
		protected virtual void __nc42522128b49193de8cd45d8() { }

		/// <summary>Reads the skill in the given slot of the pet's meta.</summary>
		protected virtual void __n7306c1520838bd3b312946c6(int slot) { }

		/// <summary>Finds the parts of the model a kind of pet moves or shows itself.</summary>
		public virtual void InitPetBone() { }

		/// <summary>The bonuses a kind of pet draws from its skills' values once all are read: those
		/// that scale its skills, and those it gives its owner.</summary>
		protected virtual void UpdateAdditiveTalent() { }
		protected virtual void UpdateNurturantTalent() { }

		/// <summary>Builds the pet's faces.</summary>
		protected virtual void __n9b0d9ea2b13953454052944b() { }

		/// <summary>The targets one of the pet's attacks found, in one batch with that attack; a kind of pet that answers its hits fills it in.</summary>
		public virtual void OnEchoColldedOpponent(List<ICollision> collisions, BasePetAttack attack) { }

		/// <summary>Makes the pet's sounds; a kind of pet adds its own keys after these.</summary>
		protected virtual void __naa41ac85f24472e7b23a6429()
		{
			ryo = new Dictionary<int, AudioSource>();
		}

		/// <summary>The super starts.</summary>
		protected virtual void __n67399f7b7b578ddfb367d6e7() { }

		/// <summary>Shows the pet's cut-in, if it has one, as the super starts.</summary>
		protected void __eventShowCutIn()
		{
			if (rxi != null)
			{
				MonoBasicLevel.levelManager.ahaj.StartCoroutine(MonoBasicLevel.levelManager.arnn().ahfo(this, rxi));
			}
		}

		/// <summary>The pet is paused (its counterpart, starting again, is above); a kind of pet that keeps work of its own stops it here.</summary>
		public virtual void OnPetPause() { }

		/// <summary>A kind of pet stops what it shows while it is stunned, and takes it up again after (Pet_03/04's hand glow).</summary>
		public virtual void __clearBehaviorAfterStuned() { }
		public virtual void __recoverBehaviorAfterStuned() { }

		/// <summary>The pet starts again after a pause: it faces its owner's way.</summary>
		public virtual void __n30f3eb204192f8496e6b3b83()
		{
			if (rxh != null)
			{
				apmi(rxh.__n1f18d650d205d71d934c3646() ? -1f : 1f);
			}
		}

		/// <summary>The pet comes into the level beside its owner.</summary>
		public virtual void __n58f7b0780592032e4d8602a3()
		{
			rxj.gameObject.SetActive(true);
			__n3c71c1a61228bd976f7a3e0f();
			rxp = rxj.position;
			ryr = STATE_RUN;
		}

		/// <summary>The pet leaves the level.</summary>
		public virtual void __n7a4f21b2c6b9c69afb76b227()
		{
			rxj.gameObject.SetActive(false);
			rxk = null;
			ryu = 0;
		}

		/// <summary>The hit of the pet's attack on a target; a kind of pet that attacks fills it in.</summary>
		public virtual AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target)
		{
			return DataLogicV2.abif(new AttackData(this, ryl.value, target.__nbd4fc42a21f1f860a1030e6e().x < __nbd4fc42a21f1f860a1030e6e().x, false, 0f, 0f, AttackData.AttackFeature.NativeAbility, AttackData.AttackType.None, AttackData.AttackSource.Other, AttackData.AttackRange.Normal, AttackData.AttackMode.Normal, AttackData.AttackLevel.Normal));
		}

		/// <summary>The skill button shows once the owner is alive.</summary>
		public bool IsUIButtonUnlocked()
		{
			return rxh != null && rxh.IsAlive();
		}

		public bool canUsePetSkill()
		{
			return IsUIButtonUnlocked() && rzf <= 0f;
		}

		/// <summary>How much of the cooldown has run, from 0 just after a skill to 1 when ready.</summary>
		public float getSkilledTimeRatio()
		{
			return Mathf.Clamp01(1f - rzf / apmd());
		}

		/// <summary>Uses the super when it is ready: starts its cooldown and asks the animator for it, whose
		/// super state starts it; a pet without an animator starts it at once.</summary>
		public void TriggerSkill()
		{
			if (!canUsePetSkill())
			{
				return;
			}
			rzf = apmd();
			rzk(STATE_SUPER);
			if (ryp == null)
			{
				__n67399f7b7b578ddfb367d6e7();
			}
			OnSkill();
		}

		/// <summary>What a kind of pet does when its skill is used, besides its super.</summary>
		protected virtual void OnSkill()
		{
		}
	}
}
