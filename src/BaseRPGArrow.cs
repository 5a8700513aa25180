/*
 * Models a player-fired rocket projectile that moves along its facing on every update, checks for
 * a hit, and on impact resolves an explosion, a sound, extra area effects and its own end of life.
 * The constructor copies dozens of values from a BasePlayerState into fields. Most interface
 * getters therefore report the player's stats as they were at launch, while a few getters and the
 * impact code read the player or the player state live. Impact takes one of two paths, chosen by
 * the weapon's name in WeaponGeneralLogicV2.aapf: black-hole weapons hand the hit to a spawned
 * BaseExplosion, and the others collect the entities themselves, show a hit effect and may spawn a
 * blast wave. Damage sent to a target is built in __n3b1b07a15d2ef91320f5ba77, which falls off
 * with distance and applies _isCritical, a flag set on the impact frame.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Implements many attacker-style interfaces. Most members just return a field snapshotted in
    /// the constructor, and each AttackData builder follows one pattern: the owning player as
    /// attacker, a damage value, a flag for whether the target lies left of the arrow, and
    /// BasicRPGArrow as the source.
    /// </summary>
    public class BaseRPGArrow : BaseDynamicObject, IAddHaltDamager, IAntiShielder, IAttackerV2, IBlackFireAttacker, IBlackFireBuffer, IBlinder, IDeEliter, IDeFragileDamager,
        IDeWeakDamager, IFirer, IFragiler, IFreezer, IHalter, IHealer, IIceBreaker, IImmobilizer, IInstantKiller, IKillExploder, IRatioAttacker, ISheeper, ISlower, ISummoner,
        IThunderer, IWeaker, IWeaponSlower
    {
        /// <summary>
        /// Tag passed to the base constructor for every instance of this class.
        /// </summary>
        protected const int kRPGArrowTag = 0x20000F00;
        /// <summary>
        /// Set only by __onHited and reported by __nab897fbdedfa502b2d839b6a; nothing in this class
        /// clears it again.
        /// </summary>
        protected bool _hasEndedLife;
        /// <summary>
        /// Signed distance per second handed to aopt each frame; a positive value triggers aoqi in
        /// the constructor, and a negative one sets the last flag of the blast wave.
        /// </summary>
        protected float _speed;
        protected float _distance;
        /// <summary>
        /// Full damage at the blast centre; __n6ba40e04705cb7ccfcaeb378 and
        /// __n5e24b50a31417174455a31c1 also scale from it.
        /// </summary>
        protected float _damage;
        /// <summary>
        /// Damage floor at the edge of the falloff, equal to expRadiusRatio times dmg; for example,
        /// 100 and 0.4 give 40.
        /// </summary>
        protected float _minDamage;
        /// <summary>
        /// Serves as the falloff distance in __n3b1b07a15d2ef91320f5ba77 and is truncated by
        /// __n2b4c342f5433ebe591a1da77.
        /// </summary>
        protected float _force;
        /// <summary>
        /// Knockback given at the blast centre; _maxForce applies at or beyond the _force distance.
        /// </summary>
        protected float _minForce;
        protected float _maxForce;
        /// <summary>
        /// When true, the update runs the impact sequence on its first frame whether or not
        /// anything was hit.
        /// </summary>
        protected bool _onlyAttackEnemy;
        /// <summary>
        /// Created per arrow from a prefab, outside the arrow's own object, and destroyed
        /// separately in __n064b59039fc2d97b04d82933.
        /// </summary>
        protected AudioSource _explodeAS;
        protected BasicPlayer _player;
        protected int _weapon;
        /// <summary>
        /// Arrow x after the latest move; used as the origin of the knockback angle.
        /// </summary>
        protected float _xPos;
        /// <summary>
        /// These two static fields are overwritten by every constructor, so an impact uses the
        /// values of the most recently built arrow, not necessarily its own.
        /// </summary>
        public static float _explodeFreqOffset;
        public static float _explodeSpeedOffset;
        protected BasePlayerState _playerState;
        /// <summary>
        /// List returned by apnf with 1 appended; it is passed as an array to nyy, and a copy of it
        /// goes to the black-hole explosion.
        /// </summary>
        protected List<int> _idList;
        /// <summary>
        /// _stateValue01 to _stateValue45, _stateFlag, _sheepType and the three counts are copied
        /// once in the constructor, so later changes to the player state do not reach the getters
        /// that return them.
        /// </summary>
        protected float _stateValue01;
        protected float _stateValue02;
        protected float _stateValue03;
        protected float _stateValue04;
        protected float _stateValue05;
        protected float _stateValue06;
        protected float _stateValue07;
        protected float _stateValue08;
        protected float _stateValue09;
        protected float _stateValue10;
        protected float _stateValue11;
        protected float _stateValue12;
        protected float _stateValue13;
        protected float _stateValue14;
        protected float _stateValue15;
        protected bool _stateFlag;
        protected float _stateValue16;
        protected float _stateValue17;
        protected float _stateValue18;
        protected float _stateValue19;
        protected float _stateValue20;
        protected float _stateValue21;
        protected float _stateValue22;
        protected float _stateValue23;
        protected float _stateValue24;
        protected float _stateValue25;
        protected float _stateValue26;
        protected float _stateValue27;
        protected float _stateValue28;
        protected float _stateValue29;
        protected float _stateValue30;
        protected float _stateValue31;
        protected float _stateValue32;
        protected NPCSheepBuff.SheepType _sheepType;
        protected float _stateValue33;
        protected float _stateValue34;
        protected float _stateValue35;
        protected float _stateValue36;
        protected float _stateValue37;
        protected float _stateValue38;
        protected float _stateValue39;
        protected float _stateValue40;
        protected float _stateValue41;
        protected float _stateValue42;
        protected int _stateCount1;
        protected int _stateCount2;
        protected int _stateCount3;
        protected float _stateValue43;
        protected float _stateValue44;
        protected float _stateValue45;
        /// <summary>
        /// Passed to the critical roll and to the black-hole explosion; it is not the distance used
        /// by the damage falloff.
        /// </summary>
        protected float _radius;
        /// <summary>
        /// Recomputed on each impact frame before any damage is built; it stays false until the
        /// first impact.
        /// </summary>
        protected bool _isCritical;
        /// <summary>
        /// Only a positive value enables the blast-wave roll, and the value itself is passed to the
        /// blast wave.
        /// </summary>
        protected float _updateInterval;
        /// <summary>
        /// All four tables are built on first use and shared by every instance. Each value in this
        /// table and in _explosionWeaponIndices is 0, so those two only test whether a name is
        /// present.
        /// </summary>
        private static Dictionary<string, int> _audioPathIndices;
        private static Dictionary<string, int> _explosionWeaponIndices;
        private static Dictionary<string, int> _expEffectIndices;
        private static Dictionary<string, int> _hitEffectIndices;

        /// <summary>
        /// The base constructor receives only pos.x and pos.z. The full position is applied only
        /// when defineBodySE is false. playerState is used without a null check, and every snapshot
        /// field is read from it in one pass, so all of them describe the same moment.
        /// </summary>
        public BaseRPGArrow(GameObject gameObject, Vector3 pos, int level, float speed, float dmg, float radius, float force, float minForce, float maxForce, float expRadiusRatio, bool onlyAttackEnemy, BasicPlayer player, int weapon, BasePlayerState playerState, bool defineBodySE, float updateInterval) : base(gameObject, kRPGArrowTag, pos.x, pos.z, level, defineBodySE, true)
        {
            _explodeFreqOffset = WeaponGeneralLogicDataV2.getSkillCameraShakeRange(weapon);
            // The second value is the skill data's time scaled by 1.5; for example, 0.4 becomes
            // 0.6.
            _explodeSpeedOffset = 1.5f * WeaponGeneralLogicDataV2.getSkillCameraShakeTime(weapon);
            if (!defineBodySE)
            {
                knf.position = pos;
            }
            _speed = speed;
            _damage = dmg;
            _minDamage = expRadiusRatio * _damage;
            _radius = radius;
            _force = force;
            _minForce = minForce;
            _maxForce = maxForce;
            _hasEndedLife = false;
            _distance = 0f;
            _onlyAttackEnemy = onlyAttackEnemy;
            _player = player;
            _weapon = weapon;
            // A zero or negative speed skips the aoqi call, which receives the negated local z
            // scale.
            if (speed > 0f)
            {
                TransformExtension.aoqi(knf, -knf.localScale.z);
            }

            // Default sound, replaced only when the weapon name is one of the black-hole names
            // below.
            string audioPath = "Audio/Sound/Player/Weapons/RPGExplode";
            string weaponName = WeaponGeneralLogicV2.aapf[_weapon];
            // A null name in aapf keeps the default sound.
            if (weaponName != null)
            {
                if (_audioPathIndices == null)
                {
                    _audioPathIndices = new Dictionary<string, int>(2)
                    {
                        { "rpg_arrow_blackhole_1", 0 },
                        { "rpg_arrow_blackhole_2", 0 }
                    };
                }
                int index;
                if (_audioPathIndices.TryGetValue(weaponName, out index) && index == 0)
                {
                    audioPath = "Audio/Sound/Player/Weapons/BlackHoleExplode";
                }
            }

            // The clip is loaded through AssetBundleManager and instantiated as its own
            // GameObject; only its AudioSource is kept, with looping switched off so it plays once
            // per impact.
            GameObject explodeSEGO = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh(audioPath)) as GameObject;
            _explodeAS = explodeSEGO.GetComponent<AudioSource>();
            _explodeAS.loop = false;
            _playerState = playerState;
            _idList = playerState.apnf();
            _stateValue01 = _playerState.__n4d0ee73ed74e8041e76e8998();
            _stateValue02 = _playerState.__n60734cbaf376719209137b4a();
            _stateValue03 = _playerState.__n39ba007e4f3123afdea23f20();
            _stateValue05 = _playerState.__ne48ad1d01f74999036479911();
            _stateValue04 = _playerState.__n60a74ccd9a3eeb9ee39d0fbd();
            _stateValue06 = _playerState.__n07589b8f4ca8f3637634d614();
            _stateValue07 = _playerState.__n92de4f26e58b78f2326b1093();
            _stateValue08 = _playerState.__nc24025b9242182ff1ca35ba5();
            _stateValue09 = _playerState.__n8a7581186cce91bfcb258c81();
            _stateValue10 = _playerState.__ncf9727309c457cc9ea76b82f();
            _stateValue11 = _playerState.__n3e6b344042971bc7334681df();
            _stateValue12 = _playerState.__nf54b6bd467e5893e66a69e5e();
            _stateValue13 = _playerState.__na5b4ea356459799e7a686f0e();
            _stateValue14 = _playerState.__n0c296b7a09a3625de8b2f018();
            _stateValue15 = _playerState.__n2981239c2245de27d531e29c();
            _stateFlag = _playerState.__n433b4a8a8f6146424ec91f28();
            _stateValue16 = _playerState.__n0dcf836e8c7001d0faf4a4b2();
            _stateValue17 = _playerState.__nb519be874447e0f0a38ee8ec();
            _stateValue18 = _playerState.__nd841846d6188b78e06fc16db();
            _stateValue19 = _playerState.__nc56cf3565dd36e5ea09e8473();
            _stateValue20 = _playerState.__n7fac881506fcb40e1779538a();
            _stateValue21 = _playerState.__nc7b99f1c681eaad2096f54c0();
            _stateValue22 = _playerState.__n8f11b05da785e43e713d0377();
            _stateValue23 = _playerState.__nd164c52bd61f51fbc290533b();
            _stateValue24 = _playerState.__nae1a37cd03b1a14adcd21616();
            _stateValue25 = _playerState.__n57589bce2c19b8f1fe68accf();
            _stateValue26 = _playerState.__na54ea6ca6463b21207d1c74c();
            _stateValue27 = _playerState.__n5692a83b2b71e9efce4fa23a();
            _stateValue28 = _playerState.__n7b8cedd02dc269dabcb39249();
            _stateValue29 = _playerState.__nd41ab920863795a707bd1797();
            _stateValue30 = _playerState.__n7991e5727f4e5f4d6d8e679e();
            _stateValue31 = _playerState.__n5afca95c7d5190420fa373fe();
            _stateValue32 = _playerState.__n4a35ad75f928b2364bae7003();
            _sheepType = _playerState.__nee3747da99ef96634d147b4b();
            _stateValue33 = _playerState.__n8d2f1d8d885a4c3c0c449e12();
            _stateValue34 = _playerState.__nf918ca3d6b45b2043d35560a();
            _stateValue35 = _playerState.__n8e15300c2135fcc9ce567a25();
            _stateValue36 = _playerState.__n9eef1d31f476d5414aeb8817();
            _stateValue37 = _playerState.__nb9540e7f07b10cab6fdfd23c();
            _stateValue38 = _playerState.__nc292bfe6d12ec9a0ff845649();
            _stateValue39 = _playerState.__ne227583c5361db25dfb8999e();
            _stateValue40 = _playerState.__n57919815ac602d27936064c4();
            _stateValue41 = _playerState.__ned84881810218c8698a054fd();
            _stateValue42 = _playerState.__nbe6554d953b60391e44550af();
            _stateCount1 = _playerState.__nb03d131b284ae9559b9c9434();
            _stateCount2 = _playerState.__n1d2e36c0b4cdd850e7b387b3();
            _stateCount3 = _playerState.__n2fa1b377bf67309f65e5e7bc();
            _stateValue43 = _playerState.__n9fb9d223021739797a567e44();
            _stateValue44 = _playerState.__nd10c8375d0a88efd1bb0fa1a();
            _stateValue45 = _playerState.__n7ca19a2994e0f667ba5e504e();
            // Appends 1 to the same list object that apnf returned.
            _idList.Add(1);
            _updateInterval = updateInterval;
        }

        /// <summary>
        /// Empty override, so the base version of this hook is not called for arrows.
        /// </summary>
        protected override void __nca6c6588fa01171b20074034()
        {
        }

        /// <summary>
        /// Per-frame step. It keeps the explode sound in step with arpa(), moves the arrow, and on
        /// a hit, or at once when _onlyAttackEnemy is set, runs the impact sequence and ends the
        /// arrow's life. HasHitTarget comes first in the condition, so it runs every frame, and can
        /// move the arrow, even when _onlyAttackEnemy is true.
        /// </summary>
        protected override void __n4e399d0536e9eb556ea05e7c()
        {
            // While arpa() is true, a playing explosion is paused. Once it is false, a clip
            // stopped midway (time not zero) resumes unless sound is muted; a clip that never
            // started stays silent.
            if (MonoBasicLevel.levelManager.arpa())
            {
                if (_explodeAS.isPlaying)
                {
                    _explodeAS.Pause();
                }
            }
            else if (_explodeAS.time != 0f && !_explodeAS.isPlaying)
            {
                if (!AudioGeneralLogicV2.IsSoundMute())
                {
                    _explodeAS.Play();
                }
            }
            // Both the distance and the move use speed times frame time; for example, speed 20
            // with a 0.05 s frame advances 1 unit.
            _distance += _speed * Time.deltaTime;
            TransformExtension.aopt(knf, _speed * Time.deltaTime);
            _xPos = knf.position.x;
            if (HasHitTarget() || _onlyAttackEnemy)
            {
                // The result is stored so that __n3b1b07a15d2ef91320f5ba77 can apply the critical
                // multiplier to every target of this impact.
                if (_playerState.__n218dce40be32f613cff79013(_radius))
                {
                    _isCritical = true;
                }
                else
                {
                    _isCritical = false;
                }
                string expEffect = WeaponGeneralLogicV2.aapf[_weapon];
                bool needToCommonHitBC = true;
                if (expEffect != null)
                {
                    if (_explosionWeaponIndices == null)
                    {
                        _explosionWeaponIndices = new Dictionary<string, int>(2)
                        {
                            { "rpg_arrow_blackhole_1", 0 },
                            { "rpg_arrow_blackhole_2", 0 }
                        };
                    }
                    int explosionIndex;
                    // Black-hole weapons skip the common hit path; the spawned explosion receives
                    // damage, radius and force values together with a copy of _idList, so changes
                    // to either list do not affect the other.
                    if (_explosionWeaponIndices.TryGetValue(expEffect, out explosionIndex) && explosionIndex == 0)
                    {
                        needToCommonHitBC = false;
                        List<int> idList = new List<int>(_idList);
                        BaseExplosion explosion = MonoBasicLevel.levelManager.arnr().agvv(knf.position, _player, _playerState, idList, _damage, _radius, _force, _minForce, _maxForce, _minDamage, 0.25f, 0.12f, 0.3f, 0f, AttackData.AttackType.BlackHole, new Action<Vector3>(MonoBasicLevel.levelManager.arnt().apay));
                    }
                }

                if (needToCommonHitBC)
                {
                    // Entities that nyy returns for the side derived from the player's alliance,
                    // filtered by _idList; the loop only inspects BaseNPC entries.
                    List<ICollision> entityList = InteractiveManager.nyy(this, EntityData.nvk(_player.IsAlly()), _idList.ToArray());
                    bool hitSomeNPC = false;
                    for (int index = 0; index < entityList.Count; ++index)
                    {
                        if (entityList[index] is BaseNPC)
                        {
                            hitSomeNPC = true;
                        }
                        // When an NPC's id matches the id of the entity returned by apoh(), udb is
                        // called once and the scan stops; hitSomeNPC is already true by then, so
                        // the break loses nothing.
                        if (entityList[index] is BaseNPC)
                        {
                            if (_player.apoh() != null)
                            {
                                if ((entityList[index] as BaseNPC).__nce43ee4403938454977cd110() ==
                                    _player.apoh().__nce43ee4403938454977cd110())
                                {
                                    _player.udb();
                                    break;
                                }
                            }
                        }
                    }
                    // __n79c2a5503350b435a0038d95 is called at most once per impact, however many
                    // NPCs were hit.
                    if (hitSomeNPC)
                    {
                        _playerState.__n79c2a5503350b435a0038d95();
                    }
                    CreateHitEffect();
                    // A blast wave needs a positive _updateInterval and then a roll under
                    // tpr.value; for example, 0.3 succeeds on about 30% of impacts.
                    if (_updateInterval > 0f)
                    {
                        if (UnityEngine.Random.value < _player.tpr.value)
                        {
                            CreateSmashWave();
                        }
                    }
                }
                // Runs on both paths, using the static offsets of the most recently constructed
                // arrow.
                MonoBasicLevel.levelManager.arnh().ajp(_explodeFreqOffset, _explodeSpeedOffset);
                if (!AudioGeneralLogicV2.IsSoundMute())
                {
                    _explodeAS.Play();
                }
                // Area effects come before __onHited, so they spawn at the arrow's impact
                // position.
                CreateExpEffect();
                __onHited();
            }
        }

        /// <summary>
        /// Position is truncated to integers, so x 12.8 becomes 12; the last argument is true for
        /// an arrow moving with negative speed.
        /// </summary>
        public void CreateSmashWave()
        {
            BlastWave bw = MonoBasicLevel.levelManager.arnr().agvv(
                _player, _playerState,
                (int)knf.position.x,
                (int)knf.position.z,
                0.5f, _updateInterval,
                _speed < 0f);
        }

        /// <summary>
        /// Spawns one area per entry of apne() at the truncated impact position. Null or unknown
        /// names are skipped, and a name listed twice spawns twice. The area values are read from
        /// _playerState now rather than from the snapshot fields, so current values apply.
        /// </summary>
        public void CreateExpEffect()
        {
            foreach (string effect in _playerState.apne())
            {
                string command = effect;

                if (command != null)
                {
                    if (_expEffectIndices == null)
                    {
                        _expEffectIndices = new Dictionary<string, int>(4)
                        {
                            { "wide_fire", 0 },
                            { "area_hp_regen", 1 },
                            { "area_stimulate", 2 },
                            { "cluster_bomb", 3 }
                        };
                    }
                    int index;
                    if (_expEffectIndices.TryGetValue(command, out index))
                    {
                        switch (index)
                        {
                            case 0:
                                FireArea fa = MonoBasicLevel.levelManager.arnr().agvv(
                                    (int)knf.position.x,
                                    (int)knf.position.z,
                                    _playerState.__n07589b8f4ca8f3637634d614(),
                                    _playerState.__n92de4f26e58b78f2326b1093(),
                                    _playerState.__nc24025b9242182ff1ca35ba5(),
                                    _player);
                                break;
                            case 1:
                                HPArea ha = MonoBasicLevel.levelManager.arnr().armf(
                                    (int)knf.position.x,
                                    (int)knf.position.z,
                                    _playerState.__n5df7504bc193ee4c3deadede(),
                                    _playerState.__nf0d945d170deefb36bf8b325(),
                                    _playerState.__naebd54197f941f2940dc67e5(),
                                    _player);
                                break;
                            case 2:
                                MonoBasicLevel.levelManager.arnr().armg(
                                    (int)knf.position.x,
                                    (int)knf.position.z,
                                    _playerState.__n02f4d0509942c6181f37f081(),
                                    _playerState.__n1fe99f1f78a1d73ef3e7a6f9(),
                                    _playerState.__n1bcee686893caf3ffcff659a(),
                                    _player);
                                break;
                            // __n218dce40be32f613cff79013 is called again here, separately from
                            // the call that set _isCritical.
                            case 3:
                                MonoBasicLevel.levelManager.arnr().agvv(
                                    (int)knf.position.x,
                                    (int)knf.position.z,
                                    _playerState.apng(),
                                    _playerState.__necb43e37e6d9a1fe4ea61cb8(),
                                    _playerState.__n218dce40be32f613cff79013(_radius),
                                    _player);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks the arrow as ended; both impact paths call this last.
        /// </summary>
        public void __onHited()
        {
            _hasEndedLife = true;
        }

        public override bool __nab897fbdedfa502b2d839b6a()
        {
            return _hasEndedLife;
        }

        public override void __nc555eab45d08845ae9f10d45()
        {
            base.__nc555eab45d08845ae9f10d45();
        }

        /// <summary>
        /// Asks CollisionManager.kjs, with 3 as its last argument, for one colliding entity on the
        /// player's opposing side. On a hit, aopq receives an x one unit to the arrow's side of the
        /// entity centre before true is returned: with entity x 10, an arrow at 9.4 gives 9, and
        /// one at 10 or beyond gives 11.
        /// </summary>
        protected bool HasHitTarget()
        {
            ICollision entity = CollisionManager.kjs(this, EntityData.nvk(_player.IsAlly()), 3);
            if (entity != null)
            {
                Vector3 pos = knf.position;
                if (pos.x < entity.__nbd4fc42a21f1f860a1030e6e().x)
                {
                    TransformExtension.aopq(knf, entity.__nbd4fc42a21f1f860a1030e6e().x - 1f);
                }
                else
                {
                    TransformExtension.aopq(knf, entity.__nbd4fc42a21f1f860a1030e6e().x + 1f);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unity's delayed Destroy lets the explosion sound play out its full clip length after the
        /// arrow goes; clip must be assigned here.
        /// </summary>
        public override void __n064b59039fc2d97b04d82933()
        {
            UnityEngine.Object.Destroy(_explodeAS.gameObject, _explodeAS.clip.length);
            base.__n064b59039fc2d97b04d82933();
        }

        /// <summary>
        /// Shorter ending: hit effect, sound and end of life, without the entity scan, the ajp call
        /// or area effects. If CreateHitEffect throws, the sound and __onHited are not reached.
        /// </summary>
        public override void __n42809720add7c9285d851b6b()
        {
            CreateHitEffect();
            if (!AudioGeneralLogicV2.IsSoundMute())
            {
                _explodeAS.Play();
            }
            __onHited();
        }

        /// <summary>
        /// Fixed value, the same for every arrow.
        /// </summary>
        public override int __n452ba1ddef80246c48be7690()
        {
            return 100;
        }

        public override float __n01ba4719c80b6fe911b091a7()
        {
            return 1f;
        }

        /// <summary>
        /// The owning player, used as the attacker in every AttackData built here.
        /// </summary>
        public override IEntity __n52b8ce9529783f5de541b487()
        {
            return _player;
        }

        public float __n39ba007e4f3123afdea23f20()
        {
            return _stateValue03;
        }

        public float __n60734cbaf376719209137b4a()
        {
            return _stateValue02;
        }

        public float __n60a74ccd9a3eeb9ee39d0fbd()
        {
            return _stateValue04;
        }

        public float __ne48ad1d01f74999036479911()
        {
            return _stateValue05;
        }

        /// <summary>
        /// Damage is ratio times _stateValue09, so 0.5 and 40 give 20, with FixedNoDef explosion
        /// settings and no knockback.
        /// </summary>
        public AttackData __nafd335e41d3bbca938bfd9e1(float ratio, ICollision target)
        {
            return DataLogicV2.abif(new AttackData(
                __n52b8ce9529783f5de541b487(),
                ratio * _stateValue09,
                target.__nbd4fc42a21f1f860a1030e6e().x - knf.position.x < 0f,
                false,
                0f,
                0f,
                AttackData.AttackFeature.FixedNoDef,
                AttackData.AttackType.Explosion,
                AttackData.AttackSource.BasicRPGArrow,
                AttackData.AttackRange.FarRange,
                AttackData.AttackMode.Normal,
                AttackData.AttackLevel.Normal));
        }

        public float __n8a7581186cce91bfcb258c81()
        {
            return _stateValue09;
        }

        /// <summary>
        /// Alias returning the same snapshot as __n8a7581186cce91bfcb258c81.
        /// </summary>
        public float GetAttackRatio() => __n8a7581186cce91bfcb258c81();

        public float __nf54b6bd467e5893e66a69e5e()
        {
            return _stateValue12;
        }

        public float __n3e6b344042971bc7334681df()
        {
            return _stateValue11;
        }

        /// <summary>
        /// Random.value lies in [0, 1]. With _stateValue10 at 0.3 and randomHit at 0.1, the chance
        /// is 0.2 and the roll passes about 20% of the time; a chance below 0 never passes, and one
        /// of 1 or more always passes.
        /// </summary>
        public bool __nd68f7bf845d67f3870c38017(float randomHit)
        {
            float chance = _stateValue10 - randomHit;
            float sth = UnityEngine.Random.value;
            if (sth <= chance)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same roll as above, using _stateValue13.
        /// </summary>
        public bool __n18950c8fb8da7e567b5db7cd(float randomHitWeak)
        {
            float chance = _stateValue13 - randomHitWeak;
            float sth = UnityEngine.Random.value;
            if (sth <= chance)
            {
                return true;
            }
            return false;
        }

        public bool __n433b4a8a8f6146424ec91f28()
        {
            return _stateFlag;
        }

        public float __n0c296b7a09a3625de8b2f018()
        {
            return _stateValue14;
        }

        public float __n2981239c2245de27d531e29c()
        {
            return _stateValue15;
        }

        /// <summary>
        /// Forwards the summonee to the player state; nothing is stored on the arrow.
        /// </summary>
        public void __n488dd18b3472bf98987028cf(ISummonee summonee)
        {
            _playerState.__n488dd18b3472bf98987028cf(summonee);
        }

        /// <summary>
        /// These three values are read live from the player, not from a snapshot.
        /// </summary>
        public float __n86e3ab3f13112044c9290547()
        {
            return _player.twe.value;
        }

        public float __ne11b7559ab8336da8d60c725()
        {
            return _player.twf.value;
        }

        public float __n8bac5e2264527776efce144e()
        {
            return _player.twg.value;
        }

        /// <summary>
        /// Fixed 0 for every arrow.
        /// </summary>
        public int __n0bccb20c1e6954898629a4af()
        {
            return 0;
        }

        /// <summary>
        /// The player's id from the same member that the hit scan compares against.
        /// </summary>
        public override int __na768f894220cdae2ac798d95()
        {
            return _player.__nce43ee4403938454977cd110();
        }

        public float __n7fac881506fcb40e1779538a()
        {
            return _stateValue20;
        }

        public float __nc7b99f1c681eaad2096f54c0()
        {
            return _stateValue21;
        }

        // ISlower's members, read as the player state reads them.
        public float GetSlowChance() => __n7fac881506fcb40e1779538a();
        public float GetSlowDuration() => __nc7b99f1c681eaad2096f54c0();
        public float GetSlowRatio() => __n8f11b05da785e43e713d0377();

        public float __n8f11b05da785e43e713d0377()
        {
            return _stateValue22;
        }

        public float __nb519be874447e0f0a38ee8ec()
        {
            return _stateValue17;
        }

        /// <summary>
        /// Scaled by the launch damage, not the falloff damage; for example, 0.2 and 100 give 20.
        /// </summary>
        public float __n6ba40e04705cb7ccfcaeb378()
        {
            return _stateValue18 * _damage;
        }

        /// <summary>
        /// Snapshot plus the player's current tkq value; for example, 1 and 0.5 give 1.5.
        /// </summary>
        public float __nc56cf3565dd36e5ea09e8473()
        {
            return _stateValue19 + _player.tkq.value;
        }

        public float __nd164c52bd61f51fbc290533b()
        {
            return _stateValue23;
        }

        public float __nae1a37cd03b1a14adcd21616()
        {
            return _stateValue24;
        }

        public float __n57589bce2c19b8f1fe68accf()
        {
            return _stateValue25;
        }

        public float __na54ea6ca6463b21207d1c74c()
        {
            return _stateValue26;
        }

        public float __n5692a83b2b71e9efce4fa23a()
        {
            return _stateValue27;
        }

        public float __n7b8cedd02dc269dabcb39249()
        {
            return _stateValue28;
        }

        public float __n9eef1d31f476d5414aeb8817()
        {
            return _stateValue36;
        }

        public float __n8d2f1d8d885a4c3c0c449e12()
        {
            return _stateValue33;
        }

        public float __nf918ca3d6b45b2043d35560a()
        {
            return _stateValue34;
        }

        public float __n8e15300c2135fcc9ce567a25()
        {
            return _stateValue35;
        }

        /// <summary>
        /// Same scaling as __n6ba40e04705cb7ccfcaeb378, using _stateValue37.
        /// </summary>
        public float __n5e24b50a31417174455a31c1()
        {
            return _stateValue37 * _damage;
        }

        public float __nc292bfe6d12ec9a0ff845649()
        {
            return _stateValue38;
        }

        public float __n0dcf836e8c7001d0faf4a4b2()
        {
            return _stateValue16;
        }

        /// <summary>
        /// Uses the same distance-falloff damage as the main explosion.
        /// </summary>
        public AttackData __nfbc5bc32805d29f815000497(ICollision target)
        {
            return __n3b1b07a15d2ef91320f5ba77(target);
        }

        public float __n5afca95c7d5190420fa373fe()
        {
            return _stateValue31;
        }

        public float __n4a35ad75f928b2364bae7003()
        {
            return _stateValue32;
        }

        public NPCSheepBuff.SheepType __nee3747da99ef96634d147b4b()
        {
            return _sheepType;
        }

        public float __nd41ab920863795a707bd1797()
        {
            return _stateValue29;
        }

        public float __n7991e5727f4e5f4d6d8e679e()
        {
            return _stateValue30;
        }

        /// <summary>
        /// Flat burn damage from the _stateValue39 snapshot, with the Normal feature and no
        /// knockback.
        /// </summary>
        public AttackData __n167fa3bd837a7c1db48f1fdd(ICollision target)
        {
            return DataLogicV2.abif(new AttackData(
                __n52b8ce9529783f5de541b487(),
                _stateValue39,
                target.__nbd4fc42a21f1f860a1030e6e().x - knf.position.x < 0f,
                false,
                0f,
                0f,
                AttackData.AttackFeature.Normal,
                AttackData.AttackType.Burn,
                AttackData.AttackSource.BasicRPGArrow,
                AttackData.AttackRange.FarRange,
                AttackData.AttackMode.Normal,
                AttackData.AttackLevel.Normal));
        }

        /// <summary>
        /// Same as the builder above, using _stateValue40.
        /// </summary>
        public AttackData __n6cd1a1a840a03e7e590161f9(ICollision target)
        {
            return DataLogicV2.abif(new AttackData(
                __n52b8ce9529783f5de541b487(),
                _stateValue40,
                target.__nbd4fc42a21f1f860a1030e6e().x - knf.position.x < 0f,
                false,
                0f,
                0f,
                AttackData.AttackFeature.Normal,
                AttackData.AttackType.Burn,
                AttackData.AttackSource.BasicRPGArrow,
                AttackData.AttackRange.FarRange,
                AttackData.AttackMode.Normal,
                AttackData.AttackLevel.Normal));
        }

        public float __ned84881810218c8698a054fd()
        {
            return _stateValue41;
        }

        public float __nbe6554d953b60391e44550af()
        {
            return _stateValue42;
        }

        /// <summary>
        /// Same roll pattern as __nd68f7bf845d67f3870c38017, using _stateValue41, which
        /// __ned84881810218c8698a054fd also returns.
        /// </summary>
        public bool __nd388221116240aed3ee378a5(float value)
        {
            float chance = _stateValue41 - value;
            float random = UnityEngine.Random.value;
            if (random <= chance)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Thunder damage is read live from the player's tmv value rather than from a snapshot.
        /// </summary>
        public AttackData __n56b0b5c83946730ecf5ab1ec(ICollision target)
        {
            return DataLogicV2.abif(new AttackData(
                __n52b8ce9529783f5de541b487(),
                _player.tmv.value,
                target.__nbd4fc42a21f1f860a1030e6e().x - knf.position.x < 0f,
                false,
                0f,
                0f,
                AttackData.AttackFeature.FixedNoDef,
                AttackData.AttackType.Thunder,
                AttackData.AttackSource.BasicRPGArrow,
                AttackData.AttackRange.FarRange,
                AttackData.AttackMode.Normal,
                AttackData.AttackLevel.Normal));
        }

        /// <summary>
        /// Two gates: a roll below the proc chance, then a BaseNPC target whose apjk() is true; any
        /// other target fails even after a successful roll.
        /// </summary>
        public bool __n67df21b268fabeed13b2f2e4(ICollision target)
        {
            if (UnityEngine.Random.value < __getBlackFireProcChance())
            {
                return target is BaseNPC && (target as BaseNPC).apjk();
            }
            return false;
        }

        public float __getBlackFireProcChance()
        {
            // Without a player the chance is 0, and Random.value < 0 never holds.
            return _player != null ? _player.tsl.value : 0f;
        }

        public int __nb03d131b284ae9559b9c9434()
        {
            return _stateCount1;
        }

        public int __n1d2e36c0b4cdd850e7b387b3()
        {
            return _stateCount2;
        }

        public int __n2fa1b377bf67309f65e5e7bc()
        {
            return _stateCount3;
        }

        public float __n9fb9d223021739797a567e44()
        {
            return _stateValue43;
        }

        public float __nd10c8375d0a88efd1bb0fa1a()
        {
            return _stateValue44;
        }

        public float __n7ca19a2994e0f667ba5e504e()
        {
            return _stateValue45;
        }

        public override int __n17ad7c180b87fe33a4031ee9()
        {
            return _weapon;
        }

        /// <summary>
        /// Hit visuals at the arrow's position; when knk is false, y is derived from z using
        /// LevelConstants.agxh. The weapon name picks the case, and a null name or one missing from
        /// the table reaches the throw, so every impact of such a weapon fails.
        /// </summary>
        public void CreateHitEffect()
        {
            Vector3 pos = knf.position;
            if (!knk)
            {
                pos.y = pos.z * LevelConstants.agxh;
            }
            string expVis = WeaponGeneralLogicV2.aapf[_weapon];
            if (expVis != null)
            {
                if (_hitEffectIndices == null)
                {
                    _hitEffectIndices = new Dictionary<string, int>(32)
                    {
                        { "rpg_arrow_1", 0 },
                        { "rpg_arrow_2", 0 },
                        { "rpg_arrow_3", 0 },
                        { "rpg_arrow_4", 0 },
                        { "rpg_arrow_5", 0 },
                        { "rpg_arrow_6", 0 },
                        { "rpg_arrow_7", 0 },
                        { "rpg_arrow_8", 0 },
                        { "rpg_arrow_9", 0 },
                        { "rpg_arrow_10", 0 },
                        { "rpg_arrow_11", 0 },
                        { "rpg_arrow_12", 0 },
                        { "rpg_arrow_13", 0 },
                        { "rpg_arrow_14", 0 },
                        { "rpg_arrow_15", 0 },
                        { "rpg_arrow_16", 0 },
                        { "rpg_arrow_17", 0 },
                        { "rpg_arrow_18", 0 },
                        { "rpg_arrow_19", 0 },
                        { "rpg_arrow_20", 0 },
                        { "rpg_arrow_21", 0 },
                        { "rpg_arrow_22", 0 },
                        { "rpg_arrow_23", 0 },
                        { "rpg_arrow_cluster_1", 0 },
                        { "rpg_arrow_cluster_2", 0 },
                        { "place_rpg_battery_1", 0 },
                        { "place_rpg_battery_2", 0 },
                        { "place_rpg_battery_5", 0 },
                        { "rpg_arrow_summon_1", 1 },
                        { "rpg_arrow_summon_2", 1 },
                        { "rpg_arrow_blackhole_1", 2 },
                        { "rpg_arrow_blackhole_2", 2 }
                    };
                }
                int expVisIdx;
                if (_hitEffectIndices.TryGetValue(expVis, out expVisIdx))
                {
                    switch (expVisIdx)
                    {
                        case 0:
                            MonoBasicLevel.levelManager.arns().pl(pos, false, 1, 1f);
                            return;
                        case 1:
                            MonoBasicLevel.levelManager.arns().pu(pos);
                            return;
                        // Black-hole names return without a hit effect of their own.
                        case 2:
                            return;
                    }
                }
            }
            throw new MoleExceptions.InvalidStateException();
        }

        /// <summary>
        /// Truncates toward zero, so 7.9 gives 7.
        /// </summary>
        public override int __n2b4c342f5433ebe591a1da77()
        {
            return (int)_force;
        }

        /// <summary>
        /// Distance falloff on the x-z plane: the factor is 1 - dist / _force, clamped at 0. With
        /// _damage 100, _minDamage 40, _force 10 and dist 5, the factor is 0.5 and damage is 60 *
        /// 0.5 + 40 = 70; at dist 10 or more, damage is 40.
        /// </summary>
        public AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target)
        {
            Vector3 posTarget = target.__nbd4fc42a21f1f860a1030e6e();
            float x = posTarget.x - knf.position.x;
            float z = posTarget.z - knf.position.z;
            float dist = Mathf.Sqrt(x * x + z * z);
            float interpolationFactor = 1f - dist / _force;
            if (interpolationFactor < 0f)
            {
                interpolationFactor = 0f;
            }
            float calcDamage = (_damage - _minDamage) * interpolationFactor + _minDamage;
            AttackData.AttackLevel lvl;
            if (_isCritical)
            {
                // The critical multiplier is 2 plus tly, floored at 1: tly 0.5 gives 2.5, and tly
                // -1.5 gives 1.
                calcDamage *= Mathf.Max(1f, 2f + _player.tly.value);
                lvl = AttackData.AttackLevel.Critical;
            }
            else
            {
                lvl = AttackData.AttackLevel.Normal;
            }
            // Multiplied after the critical step, so it scales critical and normal hits alike.
            calcDamage *= _playerState.__n0b427acd4088d248408e38b3();
            // Knockback runs from _minForce at the centre to _maxForce at the falloff edge: min 2,
            // max 8 and factor 0.5 give 5. The angle is measured from _xPos and the arrow's z, and
            // the type-related fields come from the weapon id.
            return DataLogicV2.abif(new AttackData(
                __n52b8ce9529783f5de541b487(),
                calcDamage,
                target.__nbd4fc42a21f1f860a1030e6e().x - knf.position.x < 0f,
                true,
                _maxForce + (_minForce - _maxForce) * interpolationFactor,
                Mathf.Atan2(posTarget.z - knf.position.z, posTarget.x - _xPos),
                DataLogicV2.abif(_weapon),
                DataLogicV2.aqxq(_weapon),
                DataLogicV2.aqxr(_weapon),
                AttackData.AttackRange.FarRange,
                AttackData.AttackMode.Normal,
                lvl));
        }
    }
}
