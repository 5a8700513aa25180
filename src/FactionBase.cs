/*
 * Represents a faction's base: it takes hits, forwards capped damage to the level's shared faction
 * HP, and shows that HP on its own bar. The constructor picks the skin material and hit effect by
 * faction, creates an iceberg barrier and a shadow, and reads a countdown from the level's faction
 * counter. PostEntityDestory releases the barrier and the shadow. CheckInteractable ticks the
 * invincibility window and the countdown, and removal waits for SetDestroyed.
 */
using UnityEngine;

namespace QuavaVan {
    public class FactionBase : BaseDynamicObject, IAttackeeV2, IAttackerV2 {
        protected const int kFactionBaseEntityID = 536889344;
        const int kWhiteBaseEffectID = 63;
        const int kBlackBaseEffectID = 64;
        const int kDestroyBaseParticleID = 65;

        public const int INITIAL_HP = 100;
        public const int MAX_SCORE = 100;
        public const int MAX_HP = 100000;
        public const float EFFECT_TIME = 60f;

        protected float _attackDamage = 1;
        protected float _invincibleTime = 0.2f;
        protected int _effectID;



        protected int _hp;
        protected bool _isDestroyed;
        protected Flasher _hitFlasher;
        protected float _invincibleTimer;
        BaseBarrier _barrier;
        ShadowParticle _shadow;
        float _countdown;
        HPBar _hpBar;
        bool _isAlly;

        public FactionBase(GameObject gameObject, FactionID factionID, int posX, int posZ, int dir) : base(gameObject, kFactionBaseEntityID, posX, posZ, dir, true, false) {
            _isDestroyed = false;
            _hitFlasher = new Flasher(_entityObject.GetComponentInChildren<Renderer>(),
                StaticObjectData.ivyMatFlashColor,
                0.04f, 0.04f, 0.04f, 1);
            _barrier = MonoBasicLevel.levelManager.arnq().
                CreateIceberg(posX, posZ, INITIAL_HP);
            _shadow = MonoBasicLevel.levelManager.GetShadowParticleManager().
                PlayShadowParticle(_transform, 1, false, 1, 0, 2);

            string modelPrefabPath = "DynamicObject/";
            // Only White and Black set a material and an effect; any other faction keeps the bare
            // folder path and effect ID 0.
            switch (factionID) {
                case FactionID.White:
                    modelPrefabPath += "FactionWhiteBase";
                    _effectID = kWhiteBaseEffectID;
                    break;
                case FactionID.Black:
                    modelPrefabPath += "FactionBlackBase";
                    _effectID = kBlackBaseEffectID;
                    break;
            }
            _transform.Find("Skin").renderer.material = Object.Instantiate(AssetBundleManager.GetInstance().LoadResource(modelPrefabPath)) as Material;

            var counter = MonoBasicLevel.levelManager.GetFactionCounter() as LevelDesignFactionOffence;
            // Without a LevelDesignFactionOffence counter, the countdown starts at float.MaxValue
            // and the destroy particle never appears. Otherwise it starts aceb() minus one seconds
            // after creation.
            _countdown = counter == null ? float.MaxValue : counter.aceb() - 1;

            // HPBar
            _hpBar = new HPBar(_transform.Find("Root"), new Vector3(0, 260, 0));
            _hpBar.SetHPPercent(FactionBattleGeneralLogic.GetFactionItemPercent(factionID) / 100f);

            // OnAttacked ignores every hit on an allied base.
            _isAlly = factionID == FactionBattleGeneralLogic.GetSelectedFactionId();
        }

        protected override void UpdateView() {
            _hitFlasher.Apply();
        }
        protected override void CheckInteractable() {
            _invincibleTimer -= Time.deltaTime;
            _countdown -= Time.deltaTime;
            // The countdown is never reset, so once it passes zero a new destroy particle spawns
            // on every tick.
            if(_countdown < 0)
            {
                MonoBasicLevel.levelManager.GetShurikenParticleManager().CreateNewLocalParticle(kDestroyBaseParticleID, _transform.position + new Vector3(0, 130, -20));
            }
        }

        public void SetDestroyed() {
            _isDestroyed = true;
        }

        public override bool IsToBeRemoved() {
            return _isDestroyed;
        }
        public override void PostEntityDestory() {
            base.PostEntityDestory();
            // Nulling each field after release stops a repeated call from releasing the barrier or
            // shadow twice.
            if (_barrier != null) {
                _barrier.Release();
                _barrier = null;
            }
            if(_shadow != null)
            {
                _shadow.Recycle();
                _shadow = null;
            }
        }

        /// <summary>
        /// The extents are fixed at 100 deep, 100 wide and 100000 high, reusing the score and HP
        /// constants.
        /// </summary>
        public override int GetDepth() {
            return MAX_SCORE;
        }

        public override int GetWidth() {
            return MAX_SCORE;
        }

        public override int GetOffset() {
            return 0;
        }

        public override int GetHeight() {
            return MAX_HP;
        }
        public override float getDecreaseRate() {
            return 1;
        }

        public AttackData GetAttackData(ICollision icollision) {
            return DataLogicV2.ProcessAttackData(new AttackData(GetOwner(), 
                1,
                (icollision.GetPosition().x - _transform.position.x < 0f),
                true, 0, 0, AttackData.AttackFeature.Normal, AttackData.AttackType.ToPlayer,
              AttackData.AttackSource.Player, AttackData.AttackRange.Range2, AttackData.AttackMode.Mode0, AttackData.AttackLevel.MiddleFix));
        }
        public override bool IsValid() {
            return _transform != null;
        }
        public bool __nccbc7e295b64b8522d1a9776(ICollision icollision, AttackData attackData) => OnAttacked(icollision, attackData);
        public bool OnAttacked(ICollision icollision, AttackData attackData) {
            // The method returns true on every path, including ignored hits.
            if (_invincibleTimer > 0 || _isAlly) return true;

            // Each hit is capped at _attackDamage: a calculated 37 becomes 1, while 0.4 stays 0.4
            // and is shown as 0.
            float damageValue = Mathf.Min(_attackDamage, DataLogicV2.CalculateDamage(this, attackData));
            AttackData.AttackLevel attackLevel = AttackData.AttackLevel.MiddleFix;
            GameObject bulletFeedbackParticle = MonoBasicLevel.levelManager.GetDamageTextManager().ShowDamage(attackLevel, (int)damageValue, _transform.position, false);
            _hitFlasher.StartFlash(1);
            // With _invincibleTime at 0.2 s, at most one hit per 0.2 s reaches the shared HP.
            _invincibleTimer = _invincibleTime;

            MonoBasicLevel.levelManager.GetFactionGeneralLogic().DecreaseCurHp(damageValue);
            // Divides the shared HP by 100 for the bar, so a value of 45 fills 45% of it.
            _hpBar.SetHPPercent(MonoBasicLevel.levelManager.GetFactionGeneralLogic().GetCurHp() / 100f);
            var ps = MonoBasicLevel.levelManager.GetShurikenParticleManager().GetParticle(_effectID, _transform.position + new Vector3(0, 130, -20));
            if (ps != null) {
                // The effect faces 90 degrees for a right-facing attack and 270 for a left-facing
                // one.
                ps.GetRoot().SetRotationY(attackData.IsFacingLeft() == false ? 90 : 270);
            }
            return true;
        }
        public override Vector3 GetPosition() {
            return _transform.position;
        }
    }

}
