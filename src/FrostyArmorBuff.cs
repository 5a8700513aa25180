/*
 * Wraps the player in frost armour. The constructor spawns a frozen AOE particle and a freeze base
 * at the player. Begin calls SetInAirFloating and Mobilize, plays an explode sound unless spatial
 * audio is muted, and turns the armour ability on. Each update hits all enemies of the player's
 * side once a second, moves both objects to the player, keeps the cold tint and raises the
 * fire-resistance decrease to at least fDecRatio. End and Destroy both zero that value, call
 * arns().po and Mobilize, and restore the grey tint.
 */
using UnityEngine;
using System.Collections.Generic;

namespace QuavaVan
{
    public class FrostyArmorBuff : BasePlayerBuff, IAttackerV2
    {
        /// <summary>
        /// Counts down to the next area hit and only runs while positive.
        /// </summary>
        private float exploRogTimer;

        private SafeFloat fDecValue = new SafeFloat(0f);

        private SafeFloat _fColdness = new SafeFloat(0f);

        private SafeFloat _baseDamage = new SafeFloat(0f);

        /// <summary>
        /// After the first hit, the area hit repeats every second.
        /// </summary>
        private float exploRogInterval = 1f;

        private GameObject _aoeParticle;

        private GameObject _freezeBase;

        protected AudioSource _efSrc;

        public FrostyArmorBuff(BasicPlayer player, float fDecRatio, float continueTime, float fColdness, float baseDamage) : base(continueTime, player, 26)
        {
            fDecValue.value = fDecRatio;
            _fColdness.value = fColdness;
            _baseDamage.value = baseDamage;
            // The short first delay means the first hit comes 0.1 s into the buff. With the 1 s
            // interval, later hits come at 1.1 s, 2.1 s and so on.
            exploRogTimer = 0.1f;
            // The effect objects are made in the constructor, not in Begin, so they exist from
            // construction even before Begin runs.
            _aoeParticle = Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Effect/PureParticle/FrozenParticle")) as GameObject;
            _aoeParticle.transform.position = player.GetPosition();
            _aoeParticle.transform.SetEulerAnglesY(10f);
            // Render queue 3100 is set on the particle's first material.
            _aoeParticle.transform.renderer.materials[0].renderQueue = 3100;
            _freezeBase = Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("DynamicObject/PlayerFreeze")) as GameObject;
            _freezeBase.transform.position = player.GetPosition();
            _freezeBase.transform.SetEulerAnglesY(10f);
        }

        public override void Begin()
        {
            player.SetInAirFloating();
            player.Mobilize();
            if (!AudioGeneralLogicV2.IsMuteSpat())
            {
                _efSrc = (Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Audio/Sound/Player/Weapons/FreezeExplode")) as GameObject).GetComponent<AudioSource>();
                _efSrc.loop = false;
                _efSrc.Play();
            }
            // The armour ability may be missing. Its status is only changed when it exists, and
            // End switches it off under the same check.
            if (player.FrostyArmorAbility() != null)
            {
                player.FrostyArmorAbility().SetArmorStatus(true);
            }
        }

        protected override void OnUpdate()
        {
            if (exploRogTimer > 0f)
            {
                exploRogTimer -= Time.deltaTime;
                // The hit is made before the death check below, so a hit can still happen on the
                // frame the player is found dead.
                if (exploRogTimer <= 0f)
                {
                    exploRogTimer = exploRogInterval;
                    // This buff is passed as the attacker, and its attack-data method below builds
                    // the damage for a target.
                    List<ICollision> list = InteractiveManager.Attack(this, EntityData.GetAllEnemyList(player.IsAlly()), 1);
                }
            }
            if (player.IsDead())
            {
                Remove();
                return;
            }
            if (_aoeParticle != null)
            {
                _aoeParticle.transform.position = player.GetPosition();
                _aoeParticle.transform.SetEulerAnglesY(10f);
            }
            if (_freezeBase != null)
            {
                // The freeze base is moved to the player each frame with the same 10-degree yaw as
                // at creation.
                _freezeBase.transform.position = player.GetPosition();
                _freezeBase.transform.SetEulerAnglesY(10f);
            }
            player.GetPLBody().transform.Find("Player_Skin").GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor("_Emission", new Color(0.15294118f, 0.29411766f, 0.36862746f, 1f));
            // Max keeps a larger decrease from another source. For example, 0.3 here against an
            // existing 0.5 stays 0.5.
            player.plyrFireResDecValue.value = Mathf.Max(fDecValue.value, player.plyrFireResDecValue.value);
        }

        /// <summary>
        /// Destroy makes the same resets as End, but destroys both effect objects at once and nulls
        /// them, then calls Remove. Unlike End, it does not touch the armour ability.
        /// </summary>
        public override void Destroy()
        {
            player.plyrFireResDecValue.value = 0f;
            MonoBasicLevel.levelManager.arns().po(player.GetPosition(), player.__n1f18d650d205d71d934c3646());
            player.Mobilize();
            player.GetPLBody().transform.Find("Player_Skin").GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor("_Emission", new Color(0.39215687f, 0.39215687f, 0.39215687f, 1f));
            if (_aoeParticle != null)
            {
                Object.Destroy(_aoeParticle);
                _aoeParticle = null;
            }
            if (_freezeBase != null)
            {
                Object.Destroy(_freezeBase);
                _freezeBase = null;
            }
            Remove();
        }

        public override void End()
        {
            player.plyrFireResDecValue.value = 0f;
            MonoBasicLevel.levelManager.arns().po(player.GetPosition(), player.__n1f18d650d205d71d934c3646());
            player.Mobilize();
            player.GetPLBody().transform.Find("Player_Skin").GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor("_Emission", new Color(0.39215687f, 0.39215687f, 0.39215687f, 1f));
            if (_aoeParticle != null)
            {
                // The particle is only stopped from emitting, not destroyed. The freeze base is
                // destroyed at once.
                _aoeParticle.particleEmitter.emit = false;
            }
            if (_freezeBase != null)
            {
                Object.Destroy(_freezeBase);
            }
            if (player.FrostyArmorAbility() != null)
            {
                player.FrostyArmorAbility().SetArmorStatus(false);
            }
        }

        public override int GetBuffID()
        {
            // The buff id is fColdness truncated to an int, so 3.7 gives 3.
            return (int)_fColdness.value;
        }

        public AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target)
        {
            // The direction flag is true when the target is left of the player. The hit uses the
            // SMALL range, the BLEEDED type and the HEAVY level.
            return DataLogicV2.GenAttackData(new AttackData(GetAttacker(), _baseDamage.value, target.GetPosition().x - player.GetPosition().x < 0f, false, 0f, 0f, AttackData.AttackFeature.NORMAL, AttackData.AttackType.BLEEDED, AttackData.AttackSource.FROSTYARMOR, AttackData.AttackRange.SMALL, AttackData.AttackMode.FIGHT, AttackData.AttackLevel.HEAVY));
        }

        int IAttackerV2.__n2b4c342f5433ebe591a1da77() { return GetAttackPerspective(); }

        public int GetAttackPerspective()
        {
            return player.GetAttackPerspective();
        }

        public IEntity GetAttacker()
        {
            return player;
        }

        /// <summary>
        /// Pausing only pauses the explode sound, and only while it is playing.
        /// </summary>
        public override void OnPause()
        {
            SoundOnPause();
        }

        private void SoundOnPause()
        {
            if (_efSrc != null && _efSrc.isPlaying)
            {
                _efSrc.Pause();
            }
        }
    }
}
