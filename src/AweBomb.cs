/*
 * A bomb owned by a player that rises and falls along a simple arc for about a second, then
 * explodes at ground level and hits targets on the layers chosen for its master's side. The
 * constructor places it 500 units above the ground for its Z row and starts a trail particle and
 * the falling sound. _Update steps the height under a constant downward acceleration. Once the
 * timer drops below 0.1 s, _Update calls AttackProgress, which queries hits and, if the bomb is
 * not yet marked, plays the explosion particle, camera shake and sound and then sets _toDestroy.
 * While the level is paused both audio sources are paused; afterwards any source whose playback
 * position is past zero is resumed unless audio is muted. OnDestroy schedules the audio objects
 * for removal once their clips end.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class AweBomb : BaseDynamicObject, IAttackerV2
    {
        public AweBomb(GameObject asset, BasicPlayer master, int posX, int posZ, float dmg, float bossDmg, int id) : base(asset, 536873984, (float)posX, (float)posZ, id, false, false)
        {
            this._toDestroy = false;
            this._posX = posX;
            this._posZ = posZ;
            this._master = master;
            this._atkRate = dmg;
            this._bossAtkRate = bossDmg;
            this.effect = ((UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().TryGetAssetFromLocal("Audio/Sound/NPC/NPCThrowExplode")) as GameObject).GetComponent<AudioSource>());
            this.effect.loop = false;
            this.transform.Find("AweBomb/AweBomb1").renderer.material.renderQueue = 3100;
            this.transform.Find("AweBomb/AweBomb2").renderer.material.renderQueue = 3100;
            // The starting height is the projected ground Y for this Z row plus 500, which matches
            // the initial value of _explodeTargetHeight.
            this.transform.position = new Vector3((float)this._posX, (float)this._posZ * LevelConstants.SCREEN_TO_WORLD_Y_VALUE + 500f, (float)this._posZ);
            this.transform.localEulerAngles = new Vector3(0f, 180f, 270f);
            this.transform.localScale = Vector3.one * 0.7f;
            this._lineTailEffect = MonoBasicLevel.levelManager.GetShurikenParticleCtrl().PlaySurroundParticle(this.transform, 0.6f, false, 1f, 0f, 2f);
            // _explodeHeight works as vertical velocity (125 upward) and _explodeTargetHeight as
            // the height above ground (500).
            this._explodeHeight = 125f;
            this._explodeTargetHeight = 500f;
            this.maxTimer = 1f;
            this.fallingEffect = ((UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().TryGetAssetFromLocal("Audio/Sound/Player/Weapons/AweBombFall")) as GameObject).GetComponent<AudioSource>());
            this.fallingEffect.loop = false;
            if (!AudioGeneralLogicV2.GetIsAnyMuted())
            {
                this.fallingEffect.Play();
            }
        }

        protected override void _Init()
        {
        }

        protected override void _Update()
        {
            this.maxTimer -= Time.deltaTime;
            // maxTimer starts at 1, so the explosion comes about 0.9 s after creation.
            if (this.maxTimer < 0.1f)
            {
                this.AttackProgress();
            }
            else
            {
                // The height moves by the current velocity first, then 1250 per second squared is
                // taken off the velocity. Treated as continuous motion, h = 500 + 125t - 625t², so
                // the bomb peaks at t = 0.1 and is about 106 above ground at t = 0.9.
                // AttackProgress then snaps it to the ground.
                this._explodeTargetHeight += this._explodeHeight * Time.deltaTime;
                this._explodeHeight += -1250f * Time.deltaTime;
                this.transform.SetPositionY(this.transform.position.z * LevelConstants.SCREEN_TO_WORLD_Y_VALUE + this._explodeTargetHeight);
            }
            if (MonoBasicLevel.levelManager.IsLevelPaused())
            {
                if (this.effect.isPlaying)
                {
                    this.effect.Pause();
                }
                if (this.fallingEffect.isPlaying)
                {
                    this.fallingEffect.Pause();
                }
            }
            else
            {
                // A non-zero time means the clip had already started. Only such clips are resumed
                // here, so no sound begins from zero in this branch.
                if (this.effect.time != 0f)
                {
                    if (!AudioGeneralLogicV2.GetIsAnyMuted())
                    {
                        if (!this.effect.isPlaying)
                        {
                            this.effect.Play();
                        }
                    }
                }
                if (this.fallingEffect.time != 0f)
                {
                    if (!AudioGeneralLogicV2.GetIsAnyMuted())
                    {
                        if (!this.fallingEffect.isPlaying)
                        {
                            this.fallingEffect.Play();
                        }
                    }
                }
            }
        }

        protected void AttackReady()
        {
            // Hit layers depend on the master's side, as the player's own attacks search (nvl).
            InteractiveManager.GetCollisionsWith(this, EntityData.nvl(this._master.IsAlly()), new int[] { 1 });
        }

        protected void AttackProgress()
        {
            this.AttackReady();
            // AttackProgress keeps running every frame until removal. This check keeps the
            // one-time explosion effects from replaying.
            if (!this.ShouldDestroy())
            {
                this.transform.SetPositionY(this.transform.position.z * LevelConstants.SCREEN_TO_WORLD_Y_VALUE);
                MonoBasicLevel.levelManager.GetShurikenParticleCtrl().PlaySurroundParticle(this.transform.position, false, 1, 0.5f);
                MonoBasicLevel.levelManager.GetCameraCtrl().Shake(this._cameraPower, this._cameraShakeTimeInSec);
                if (!AudioGeneralLogicV2.GetIsAnyMuted())
                {
                    this.effect.Play();
                }
                this._toDestroy = true;
            }
        }

        public override bool ShouldDestroy()
        {
            return this._toDestroy;
        }

        public override void OnDestroy()
        {
            // The audio objects outlive the bomb until their clips finish, so the sounds are not
            // cut off when it is removed.
            UnityEngine.Object.Destroy(this.effect.gameObject, this.effect.clip.length);
            UnityEngine.Object.Destroy(this.fallingEffect.gameObject, this.fallingEffect.clip.length);
            if (this._lineTailEffect != null)
            {
                this._lineTailEffect.DestroyObject();
                this._lineTailEffect = null;
            }
            base.OnDestroy();
        }

        public override int DestroyDelay()
        {
            return 200;
        }

        public override float ColliderHoldTime()
        {
            return 1f;
        }

        public AttackData GetAttackData(ICollision other)
        {
            float rebootskillAtk = this._atkRate;
            // An enhanced boss takes the extra boss damage on top. For example, dmg 2 and bossDmg
            // 1.5 give 3.5 against such a boss and 2 against anything else.
            if (other is BaseNPC)
            {
                if ((other as BaseNPC).IsEnhancedBoss())
                {
                    rebootskillAtk += this._bossAtkRate;
                }
            }
            Vector3 vector = other.GetPosition();
            // The facing-left flag is true when the target lies left of the bomb. The two numeric
            // arguments after the true flag are both zero.
            AttackData data = new AttackData(this.GetMaster(), rebootskillAtk, vector.x - this.transform.position.x < 0f, true, 0f, 0f, AttackData.AttackFeature.None, AttackData.AttackType.Normal, AttackData.AttackSource.Weapon, AttackData.AttackRange.Ranged, AttackData.AttackMode.Normal, AttackData.AttackLevel.Light);
            return DataLogicV2.Clone(data);
        }

        public override IEntity GetMaster()
        {
            return this._master;
        }

        /// <summary>
        /// Same value the constructor passes to the base as the object's layer.
        /// </summary>
        private const int AWE_ENEMY_LAYER = 536873984;

        private const int AWE_EN_ID = 500;

        private const float AWE_INIT_DELAY = 1f;

        private const float AWE_DELAY_MINUS = 0.1f;

        private const float AWE_EXPLODE_DELAY = 0.5f;

        private const float MV_SPEED = -1250f;

        private const int AWE_ID = 200;

        private bool _toDestroy;

        protected AudioSource effect;

        protected AudioSource fallingEffect;

        protected int _posX;

        protected int _posZ;

        protected ShadowParticle _lineTailEffect;

        protected float _explodeHeight;

        protected float _explodeTargetHeight;

        protected float maxTimer;

        /// <summary>
        /// Strength and duration in seconds passed to the camera Shake at the explosion.
        /// </summary>
        protected float _cameraPower = 0.2f;

        protected float _cameraShakeTimeInSec = 3f;

        private BasicPlayer _master;

        protected int _attackRate = 720;

        /// <summary>
        /// Base damage for every target. _bossAtkRate is added only against enhanced bosses.
        /// </summary>
        private readonly float _atkRate;

        private readonly float _bossAtkRate;
    }
}
