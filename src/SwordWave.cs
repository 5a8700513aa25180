/*
 * A flying sword-wave projectile. Construction derives its flight time from glideL and dirSpeed,
 * picks a grade from gradeParam to set the skin's UVs and trail colour, and starts its glide
 * sound. Each fixed update passes dirSpeed × deltaTime to the transform, handles audio across
 * logic pauses, and every 0.05 s hits each opposing target at most once, until flight time runs
 * out and removal is flagged. The late update reads the same remaining time (_stickTick) to widen
 * the trail, fade it and flash the skin near the end.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{

	public class SwordWave : BaseDynamicObject, IAttackerV2
	{
        protected const int SCENEOBJ_HASS3_V2 = 0x20002100;
		protected const float BETA_TICK_MAX = 0.05f;
		protected const float MOVE_SPEED = 100f;
		protected const float FLIP_WIDTH = 10f;
		protected const float FLY_TICK_MAX = 0.04f;
		protected const float FLASH_DURATION = 1f;
		protected const float FLASH_TIME = 0f;
		protected const int FLASH_LOOP_TIME = 1;
        private const float BLADE_WIDTH_FACTOR = 20f;
        private const float BLADE_WIDTH_FACTOR_INC = 140f;
        private const float FLASH_END_TIME_A = 0.7f;
        private const float FLASH_END_TIME_B = 0.6f;
        protected bool _removeeState;
		protected Vector3 _shootOriginPos;
		protected float _dirSpeed;
		protected float _stickTick;
		protected float _flyTick;
		protected float _attack;
		protected float _glideDuration;
		protected BasicPlayer _player;
		protected int _skillId;
		protected BasePlayerState _player_state;
		protected HashSet<int> _willBeAttacked;
		/// <summary>
		/// Shared by every SwordWave. It is filled once, on the first construction, with the skin's
		/// material in slot 0.
		/// </summary>
		protected static Material[] _swordWaveGradeMats;
		/// <summary>
		/// Four UV corners per grade, in grade order: grade g uses entries 4g to 4g+3 for the skin
		/// mesh.
		/// </summary>
		private static readonly Vector2[] uv_data = new Vector2[16]
		{
            new Vector2(0.66796875f, 0.5703125f),
            new Vector2(1f, 1f),
            new Vector2(1f, 0.5703125f),
            new Vector2(0.66796875f, 1f),
            new Vector2(0.33398438f, 0.5703125f),
            new Vector2(0.6660156f, 1f),
            new Vector2(0.6660156f, 0.5703125f),
            new Vector2(0.33398438f, 1f),
            new Vector2(0f, 0.13867188f),
            new Vector2(0.33203125f, 0.5683594f),
            new Vector2(0.33203125f, 0.13867188f),
            new Vector2(0f, 0.5683594f),
            new Vector2(0f, 0.5703125f),
            new Vector2(0.33203125f, 1f),
            new Vector2(0.33203125f, 0.5703125f),
            new Vector2(0f, 1f)
		};

        /// <summary>
        /// Trail colour per grade, indexed by _GetGradeLevel's result (0 to 3).
        /// </summary>
        private static readonly Color[] trailColorDatas = new Color[4]
        {
            new Color(0.09411765f, 0.5019608f, 0.99215686f, 1f),
            new Color(0.99607843f, 0.83137256f, 0.23137255f, 1f),
            new Color(0.99607843f, 0.24705882f, 0.09019608f, 1f),
            new Color(0.29411766f, 0.1882353f, 0.5137255f, 1f)
        };

        protected static readonly Color flashColor = new Color(1f, 1f, 1f, 0.1f);

        private static readonly Color trailStartColor = new Color(1f, 1f, 1f, 0.52156866f);

        private static readonly Color trailEndColor = new Color(1f, 1f, 1f, 0f);

		protected Flasher flasher;

		protected AudioSource glideAudioSource;

		protected AudioSource bothAudioSource;

		private BladeTrail _comp;

        /// <summary>
        /// Total flight time in seconds, |glideL / dirSpeed|. _stickTick counts down from it.
        /// </summary>
        private float timeTemp;

        /// <summary>
        /// Remaining time at which trail widening ends: 30% of timeTemp.
        /// </summary>
        private float endTimeScale;

        /// <summary>
        /// Remaining time at which the trail starts fading: 40% of timeTemp.
        /// </summary>
        private float _fadeTime;
    
		/// <summary>
		/// Maps the grade parameter onto 0 to 3 by strict comparison against
		/// BasePlayerState.tbt[3], [2] and [1], in that order. A value equal to a threshold
		/// therefore falls to the lower grade, and entry 0 is never compared. The result indexes
		/// uv_data and trailColorDatas.
		/// </summary>
		protected int _GetGradeLevel(int pSwordWaveParamGrade)
		{
			if (pSwordWaveParamGrade > BasePlayerState.tbt[3])
			{
				return 3;
			}
			if (pSwordWaveParamGrade > BasePlayerState.tbt[2])
			{
				return 2;
			}
			if (pSwordWaveParamGrade > BasePlayerState.tbt[1])
			{
				return 1;
			}
			return 0;
		}
		

		public SwordWave(GameObject prototypeObject, Vector3 createPos, int hashZ, float dirSpeed, float atk, float glideL, float gradeParam, BasicPlayer player, int skillID, BasePlayerState player_state) : base(prototypeObject, SCENEOBJ_HASS3_V2, createPos.x, createPos.z, hashZ, false, false)
		{
            _shootOriginPos = createPos;
			_dirSpeed = dirSpeed;
            // Example: glideL 600 and dirSpeed -300 give timeTemp 2 s, endTimeScale 0.6 s and
            // _fadeTime 0.8 s.
            timeTemp = Mathf.Abs(glideL / dirSpeed);
            _stickTick = timeTemp;
            endTimeScale = timeTemp * (1f - FLASH_END_TIME_A);
            _fadeTime = timeTemp * (1f - FLASH_END_TIME_B);
			_attack = atk;
			_glideDuration = glideL;
			_player = player;
			_skillId = skillID;
			_player_state = player_state;
			objectTransform.position = createPos;
			_removeeState = false;
			// A positive speed mirrors the object on x, using the magnitude of the z scale.
			if (_dirSpeed > 0f)
			{
				objectTransform.SetLocalScaleX(0f - objectTransform.localScale.z);
			}
			_willBeAttacked = new HashSet<int>();
			if (_swordWaveGradeMats == null)
			{
				_swordWaveGradeMats = new Material[BasePlayerState.tbt.Length];
                _swordWaveGradeMats [0] = objectTransform.Find("SwordWaveSkin").renderer.material;
			}
			int grade = _GetGradeLevel((int)gradeParam);
			// Unity's MeshFilter.mesh gives this object its own mesh copy, so the UV change
			// affects only this wave.
			Mesh mesh = objectTransform.Find("SwordWaveSkin").GetComponent<MeshFilter>().mesh;
			Vector2[] array = new Vector2[4];
            for (int i = 0; i < 4; i++)
			{
				array[i] = uv_data[grade * 4 + i];
			}
			mesh.uv = array;
			_flyTick = 0f;
            flasher = new Flasher(objectTransform.Find("SwordWaveSkin").renderer, flashColor, FLY_TICK_MAX, 1f, 0f, 2);
            // Each wave instantiates its own non-looping audio objects, which
            // _BeforeDestorySetProperty later destroys.
            glideAudioSource = ((GameObject)Object.Instantiate(AssetBundleManager.GetInstance().GetGameObject("Audio/Sound/NPCEffect/FlySwordNearAttack"))).GetComponent<AudioSource>();
			glideAudioSource.loop = false;
            bothAudioSource = ((GameObject)Object.Instantiate(AssetBundleManager.GetInstance().GetGameObject("Audio/Sound/NPCEffect/FlySwordFarAttackElect"))).GetComponent<AudioSource>();
			bothAudioSource.loop = false;
            _comp = objectTransform.Find("SwordWaveSkin/BladeTrail").gameObject.GetComponent<BladeTrail>();
            _comp.TrailWidth = BLADE_WIDTH_FACTOR;
            _comp.TrailColor = trailColorDatas[grade];
            _comp.renderer.materials[0].renderQueue = 3100;
			if (AudioGeneralLogicV2.IsInTutorialMode() == false)
			{
				glideAudioSource.Play();
			}
		}

        protected override void _LateEnterBattleMap()
        {
            // With the figures above, the width grows from 20 to 140 while _stickTick falls from 2
            // to 0.6. At 1.3 the fraction is 0.7 / 1.4 = 0.5, giving a width of 80.
            if (_stickTick > endTimeScale)
            {
                _comp.TrailWidth = Mathf.Lerp(BLADE_WIDTH_FACTOR, BLADE_WIDTH_FACTOR_INC, (timeTemp - _stickTick) / (timeTemp - endTimeScale));
            }
            // The fade fraction rises from 0 at _fadeTime to 1 at zero remaining time. At 0.4 s of
            // 0.8 s the tint is halfway to fully transparent.
            if (_stickTick < _fadeTime)
            {
                _comp.renderer.material.SetColor("_TintColor", Color.Lerp(trailStartColor, trailEndColor, (_fadeTime - _stickTick) / _fadeTime));
            }
            // In the final 0.04 s a flash loop starts, and each later call advances it.
            if (_stickTick < FLY_TICK_MAX)
            {
                if (flasher.IsInLoop())
                {
                    flasher.DoUpdate();
                }
                else
                {
                    flasher.RunFlashLoop(1);
                }
            }
        }

        protected override void _BattleFixedUpdate()
        {
            // Playing sources are paused while the level's logic is paused. On resume, only a
            // source with a non-zero playback time that is not playing is restarted, so a clip
            // that has not begun is left alone.
            if (MonoBasicLevel.levelManager.IsPauseLogicLevel())
            {
                if (glideAudioSource.isPlaying)
                {
                    glideAudioSource.Pause();
                }
                if (bothAudioSource.isPlaying)
                {
                    bothAudioSource.Pause();
                }
            }
            else
            {
                if (glideAudioSource.time != 0f && !glideAudioSource.isPlaying && AudioGeneralLogicV2.IsInTutorialMode() == false)
                {
                    glideAudioSource.Play();
                }
                if (bothAudioSource.time != 0f && !bothAudioSource.isPlaying && AudioGeneralLogicV2.IsInTutorialMode() == false)
                {
                    bothAudioSource.Play();
                }
            }
            objectTransform.aopt(_dirSpeed * Time.deltaTime);
            // _stickTick drives removal. _flyTick starts at zero, so the first step detects hits,
            // and after that detection runs every 0.05 s (BETA_TICK_MAX).
            _stickTick -= Time.deltaTime;
            _flyTick -= Time.deltaTime;
            // Once time is up, removal is flagged and this step does no detection.
            if (_stickTick <= 0f)
            {
                StartRemove();
                return;
            }
            else if (_flyTick <= 0f)
            {
                _flyTick = BETA_TICK_MAX;
                List<ICollision> detectedCollisions = CollisionManager.RectDetectCollision(this, EntityData.GetOpponentCamp(_player.GetEntityCamp()), 5);
                bool flag = false;

                foreach (ICollision col in detectedCollisions)
                {
                    // Collisions of any type other than the three checked keep tagId 0, so they
                    // all share one entry in _willBeAttacked.
                    int tagId = 0;
                    if (col is BaseNPC)
                    {
                        tagId = (col as BaseNPC)._GetID();
                    }
                    else if (col is BaseDynamicObject)
                    {
                        tagId = (col as BaseDynamicObject)._GetID();
                    }
                    else if (col is BaseContainer)
                    {
                        tagId = (col as BaseContainer).GetObjID();
                    }
                    // _willBeAttacked limits each target id to a single hit for the whole flight,
                    // even though detection repeats every 0.05 s. The hit sound replays for each
                    // new target.
                    if (_willBeAttacked.Contains(tagId) == false)
                    {
                        if (AudioGeneralLogicV2.IsInTutorialMode() == false)
                        {
                            bothAudioSource.Play();
                        }
                        bool ret = _willBeAttacked.Add(tagId);
                        InteractiveManager.DoCreateInteractiveByAction(this, col, new[] { 1 });
                        if (col is BaseNPC)
                        {
                            flag = true;
                            if (_player.apoh() != null && (col as BaseNPC)._GetID() == _player.apoh()._GetID())
                            {
                                _player.udb();
                            }
                        }
                    }
                }
                // The player-state call runs at most once per detection pass, however many NPCs
                // were newly hit.
                if (flag)
                {
                    _player_state.__n79c2a5503350b435a0038d95();
                }
            }
        }

		public void StartRemove()
		{
			_removeeState = true;
		}

        public override bool IsRemovalStarted()
        {
            return _removeeState;
        }

        public override void _EnterBattleMapBattle()
        {
            base._EnterBattleMapBattle();
        }

        #region BaseDynamicObject Function
        public override void _BeforeDestorySetProperty()
        {
            // Audio objects are destroyed after a delay of one full clip length, so a playing
            // sound is not cut off.
            flasher.StopFlash();
            flasher = null;
            Object.Destroy(glideAudioSource.gameObject, glideAudioSource.clip.length);
            Object.Destroy(bothAudioSource.gameObject, bothAudioSource.clip.length);
            base._BeforeDestorySetProperty();
        }

		public override int _GetStaticCircleGridDepth()
		{
			return 100;
		}

		public override float _GetStaticCircleRadius()
		{
			return 1f;
		}

		public override IEntity _GetEntityOwner()
		{
			return _player;
		}

		public override int _GetEntityOwnerId()
		{
			return _player._GetID();
		}

		public override int _GetSkillId()
		{
			return _skillId;
		}

		public override int _GetStaticCircleGridWidth()
		{
			return 100;
		}
 #endregion        

        public AttackData GetAttackData(ICollision atkee)
		{
			// The hit angle is the atan2 of the z and x offsets from the wave to the target, in
			// radians. A target along +x gives 0; one along +z gives π/2.
			Vector3 col_target_pos = atkee._GetCollisionObjectPosition();
            return DataLogicV2.PreProcessAttackData(new AttackData(_GetEntityOwner(), _attack, _IsLeft(), true, 10f, Mathf.Atan2(col_target_pos.z - objectTransform.position.z, col_target_pos.x - objectTransform.position.x), AttackData.AttackFeature.NONE, AttackData.AttackType.BIG_HIT, AttackData.AttackSource.PLAYER_CUR, AttackData.AttackRange.FAR, AttackData.AttackMode.NORMAL, AttackData.AttackLevel.NORMAL));
		}


	}
}
