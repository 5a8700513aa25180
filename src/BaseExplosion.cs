/*
 * A short-lived area blast owned by a player. The constructor copies dozens of values from the
 * owner's player state and a few from the player into fields. Each frame the update counts down
 * four timers and fires each timed step once: the explode callback, the hit pass, the area effects
 * and finally Finish. The removal hook reads only isFinished. The attack-data builders turn the
 * copied values into AttackData for a target, with the main one scaling damage and force by the
 * target's distance from the blast centre.
 */
using MoleExceptions;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The many interfaces are answered by the getters below, most of which return a value copied
    /// at construction or one of the public extra fields.
    /// </summary>
    public class BaseExplosion : BaseDynamicObject, IAddHaltDamager, IAntiShielder, IAttackerV2, IBackStabSlower, IBackStaber, IBlinder, IDeEliter, IDeFragileDamager, IDeWeakDamager, IFirer, IFragiler, IFreezer, IHalter, IHealer, IIceBreaker, IImmobilizer, IInstantKiller, IKillExploder, IRatioAttacker, ISheeper, ISlower, ISummoner, IThunderer, ITimeStoper, IWeaker, IWeaponSlower
    {
        /// <summary>
        /// Set only by Finish. The removal hook returns it, replacing the whole base removal chain.
        /// </summary>
        protected bool isFinished;
        /// <summary>
        /// This BasicPlayer field hides the base's public IEntity field of the same name. Code in
        /// this class reads the player.
        /// </summary>
        protected BasicPlayer owner;
        /// <summary>
        /// Used both as the falloff distance and, truncated, as the int size the base would
        /// otherwise throw for.
        /// </summary>
        protected float radius;
        protected float maxDamage;
        protected AttackData.AttackType attackType;
        protected float maxForce;
        protected float minForce;
        /// <summary>
        /// Passed to the player state's check at each hit pass to decide isCritical.
        /// </summary>
        protected float criticalParam;
        protected float minDamage;
        /// <summary>
        /// Decided again at every hit pass, and used by every radial attack built afterwards.
        /// </summary>
        protected bool isCritical;
        /// <summary>
        /// Set at each hit pass. The knockback angle is measured from this x, while the z side of
        /// the angle uses the current position. It is 0 until the first hit pass.
        /// </summary>
        protected float originX;
        protected float unusedValue;
        protected BasePlayerState ownerState;
        /// <summary>
        /// Turned into an array at each hit pass, so it needs to be non-null whenever there is an
        /// owner.
        /// </summary>
        protected List<int> targetLayers;
        protected float stateValue01;
        protected float stateValue02;
        protected float stateValue03;
        protected float stateValue05;
        protected float stateValue04;
        protected float stateValue06;
        protected float stateValue07;
        protected float stateValue08;
        protected float immobilizeRatio;
        protected float procChance;
        protected float stateValue09;
        protected float procValue;
        protected float secondaryChance;
        protected float stateValue10;
        protected float stateValue11;
        protected bool stateFlag;
        protected float stateValue12;
        protected float stateValue13;
        protected float stateValue14;
        protected float stateValue15;
        public float stateValue16;
        public float stateValue17;
        public float stateValue18;
        protected float stateValue19;
        protected float stateValue20;
        protected float stateValue21;
        protected float stateValue22;
        protected float stateValue23;
        protected float stateValue24;
        public float stateValue25;
        public float stateValue26;
        protected float stateValue27;
        protected float stateValue28;
        protected NPCSheepBuff.SheepType sheepType;
        protected float stateValue29;
        protected float stateValue30;
        protected float stateValue31;
        public float stateValue32;
        protected float stateValue33;
        protected float stateValue34;
        protected float slashDamage;
        protected float secondSlashDamage;
        public float tertiaryChance;
        public float stateValue35;
        /// <summary>
        /// Defaults to true. It and the extraValue fields are public and never set in this class,
        /// so they hold whatever outside code assigns; the floats are 0 until then.
        /// </summary>
        public bool extraFlag = true;
        public float extraValueA;
        public float extraValueB;
        public float extraValueC;
        public float extraValueD;
        public float extraValueE;
        public float extraValueF;
        /// <summary>
        /// The 0.3 default applies only with the parameterless constructor. The full constructor
        /// overwrites it with duration.
        /// </summary>
        protected float lifetime = 0.3f;
        /// <summary>
        /// Each delay counts down together with its done flag, so each step fires exactly once.
        /// This attackDelay is a separate field from the base's public one of the same name.
        /// </summary>
        protected float attackDelay;
        protected bool attackDone;
        protected float effectDelay;
        protected bool effectDone;
        protected float callbackDelay;
        protected bool callbackDone;
        protected Action<Vector3> onExplode;
        protected Action<BaseExplosion> onUpdate;
        protected float thunderDamage;
        protected float criticalBonus;
        protected float ownerValueA;
        protected float ownerValueB;
        protected float ownerValueC;
        /// <summary>
        /// Static, so it is shared by every explosion. It is built on first use and maps only
        /// "black_hole", to index 0.
        /// </summary>
        private static Dictionary<string, int> areaEffectIndices;

        public BaseExplosion()
        {
        }

        /// <summary>
        /// Passes a fixed type value and turns the depth layout off. The base therefore neither
        /// places the object nor makes the per-frame depth call; the next line places it with the
        /// same height formula.
        /// </summary>
        public BaseExplosion(
            GameObject prefab,
            int id,
            Vector3 position,
            BasicPlayer player,
            BasePlayerState playerState,
            List<int> layers,
            float damageMax,
            float critParam,
            float explosionRadius,
            float forceMax,
            float forceMin,
            float damageMin,
            float damageDelay,
            float areaEffectDelay,
            float duration,
            float explodeCallbackDelay,
            AttackData.AttackType type,
            Action<Vector3> explodeCallback,
            Action<BaseExplosion> updateCallback = null)
          : base(prefab, 536878848, position.x, position.z, id, false, false)
        {
            objectTransform.position = new Vector3(position.x, position.z * LevelConstants.agxh, position.z);
            isFinished = false;
            owner = player;
            ownerState = playerState;
            onUpdate = updateCallback;
            targetLayers = layers;
            // Values are copied once, here. Later changes to the player state do not reach this
            // explosion, apart from the calls that read ownerState again (the critical check, the
            // damage multiplier, the area effects and the summonee).
            if (ownerState != null)
            {
                stateValue01 = ownerState.__n4d0ee73ed74e8041e76e8998();
                stateValue02 = ownerState.__n60734cbaf376719209137b4a();
                stateValue03 = ownerState.__n39ba007e4f3123afdea23f20();
                stateValue04 = ownerState.__ne48ad1d01f74999036479911();
                stateValue05 = ownerState.__n60a74ccd9a3eeb9ee39d0fbd();
                stateValue06 = ownerState.__n07589b8f4ca8f3637634d614();
                stateValue07 = ownerState.__n92de4f26e58b78f2326b1093();
                stateValue08 = ownerState.__nc24025b9242182ff1ca35ba5();
                immobilizeRatio = ownerState.__n8a7581186cce91bfcb258c81();
                procChance = ownerState.__ncf9727309c457cc9ea76b82f();
                stateValue09 = ownerState.__n3e6b344042971bc7334681df();
                procValue = ownerState.__nf54b6bd467e5893e66a69e5e();
                secondaryChance = ownerState.__na5b4ea356459799e7a686f0e();
                stateValue10 = ownerState.__n0c296b7a09a3625de8b2f018();
                stateValue11 = ownerState.__n2981239c2245de27d531e29c();
                stateFlag = ownerState.__n433b4a8a8f6146424ec91f28();
                stateValue12 = ownerState.__n0dcf836e8c7001d0faf4a4b2();
                stateValue13 = ownerState.__nb519be874447e0f0a38ee8ec();
                stateValue14 = ownerState.__nd841846d6188b78e06fc16db();
                stateValue15 = ownerState.__nc56cf3565dd36e5ea09e8473();
                stateValue16 = ownerState.__n7fac881506fcb40e1779538a();
                stateValue17 = ownerState.__nc7b99f1c681eaad2096f54c0();
                stateValue18 = ownerState.__n8f11b05da785e43e713d0377();
                stateValue19 = ownerState.__nd164c52bd61f51fbc290533b();
                stateValue20 = ownerState.__nae1a37cd03b1a14adcd21616();
                stateValue21 = ownerState.__n57589bce2c19b8f1fe68accf();
                stateValue22 = ownerState.__na54ea6ca6463b21207d1c74c();
                stateValue23 = ownerState.__n5692a83b2b71e9efce4fa23a();
                stateValue24 = ownerState.__n7b8cedd02dc269dabcb39249();
                stateValue25 = ownerState.__nd41ab920863795a707bd1797();
                stateValue26 = ownerState.__n7991e5727f4e5f4d6d8e679e();
                stateValue27 = ownerState.__n5afca95c7d5190420fa373fe();
                stateValue28 = ownerState.__n4a35ad75f928b2364bae7003();
                sheepType = ownerState.__nee3747da99ef96634d147b4b();
                stateValue29 = ownerState.__n8d2f1d8d885a4c3c0c449e12();
                stateValue30 = ownerState.__nf918ca3d6b45b2043d35560a();
                stateValue31 = ownerState.__n8e15300c2135fcc9ce567a25();
                stateValue32 = ownerState.__n9eef1d31f476d5414aeb8817();
                stateValue33 = ownerState.__nb9540e7f07b10cab6fdfd23c();
                stateValue34 = ownerState.__nc292bfe6d12ec9a0ff845649();
                slashDamage = ownerState.__ne227583c5361db25dfb8999e();
                secondSlashDamage = ownerState.__n57919815ac602d27936064c4();
                tertiaryChance = ownerState.__ned84881810218c8698a054fd();
                stateValue35 = ownerState.__nbe6554d953b60391e44550af();
            }
            // These five values are read from the player's fields once, here. Without a player
            // they stay 0.
            if (owner != null)
            {
                thunderDamage = owner.tmv.value;
                criticalBonus = owner.tly.value;
                ownerValueA = owner.twe.value;
                ownerValueB = owner.twf.value;
                ownerValueC = owner.twg.value;
            }
            maxDamage = damageMax;
            criticalParam = critParam;
            minDamage = damageMin;
            radius = explosionRadius;
            maxForce = forceMax;
            minForce = forceMin;
            attackType = type;
            attackDelay = damageDelay;
            effectDelay = areaEffectDelay;
            callbackDelay = explodeCallbackDelay;
            onExplode = explodeCallback;
            lifetime = duration;
        }

        /// <summary>
        /// Replaces the base visual chain with the optional per-frame callback only. Nothing
        /// happens when there is no callback.
        /// </summary>
        protected override void __nca6c6588fa01171b20074034()
        {
            if (onUpdate == null)
                return;
            onUpdate(this);
        }

        /// <summary>
        /// Overrides the whole base update chain. All four timers fall by the same deltaTime each
        /// frame, even after they have fired.
        /// </summary>
        protected override void __n4e399d0536e9eb556ea05e7c()
        {
            lifetime -= Time.deltaTime;
            attackDelay -= Time.deltaTime;
            effectDelay -= Time.deltaTime;
            callbackDelay -= Time.deltaTime;
            // The steps run in this order within one frame: callback, hit pass, area effects, then
            // the finish check. With delays of 0, all three fire on the first update. For example,
            // at 60 frames per second a damageDelay of 0.1 first reaches zero at about the sixth
            // frame.
            if ((double)callbackDelay <= 0.0 && !callbackDone)
            {
                if (onExplode != null)
                    onExplode(objectTransform.position);
                callbackDone = true;
            }
            if ((double)attackDelay <= 0.0 && !attackDone)
            {
                __n90b2d5f2ccd3e9e445f92d77();
                attackDone = true;
            }
            if ((double)effectDelay <= 0.0 && !effectDone)
            {
                SpawnAreaEffects();
                effectDone = true;
            }
            // Once lifetime is zero or less, this runs every frame until the object is removed.
            // Finish only sets a flag, so repeating it is harmless.
            if ((double)lifetime > 0.0)
                return;
            __n4035dc9b43ed6ea1464a92b4();
        }

        /// <summary>
        /// Declared virtual rather than override. It hides the base's method of the same name, and
        /// calls from this class's code reach this version.
        /// </summary>
        protected virtual void __n4035dc9b43ed6ea1464a92b4() => Finish();

        /// <summary>
        /// Does nothing without an owner, so without an owner no critical decision is made and
        /// isCritical keeps its previous value.
        /// </summary>
        protected virtual void __n90b2d5f2ccd3e9e445f92d77()
        {
            if (owner == null)
                return;
            originX = objectTransform.position.x;
            if (ownerState != null && ownerState.__n218dce40be32f613cff79013(criticalParam))
                isCritical = true;
            else
                isCritical = false;
            // The collisions come from InteractiveManager.nyy, queried with this object, the
            // owner's side and the target layers. Here the list is only scanned; no attack data is
            // built for it.
            List<ICollision> collisionList = InteractiveManager.nyy((ICollision)this, EntityData.nvk(owner.IsAlly()), targetLayers.ToArray());
            bool hitNpc = false;
            for (int index = 0; index < collisionList.Count; ++index)
            {
                if (collisionList[index] is BaseNPC)
                    hitNpc = true;
                // When an NPC in the list has the same id as owner.apoh(), owner.udb() runs once
                // and the scan stops. The break loses nothing, because hitNpc was already set from
                // that same entry.
                if (collisionList[index] is BaseNPC && owner.apoh() != null && (collisionList[index] as BaseNPC).__nce43ee4403938454977cd110() == owner.apoh().__nce43ee4403938454977cd110())
                {
                    owner.udb();
                    break;
                }
            }
            // The player state is notified once per hit pass, however many NPCs were in the list.
            if (!hitNpc || ownerState == null)
                return;
            ownerState.__n79c2a5503350b435a0038d95();
        }

        /// <summary>
        /// Needs both a player state and an owner. Names other than "black_hole" are ignored, and
        /// null names are skipped.
        /// </summary>
        public void SpawnAreaEffects()
        {
            if (ownerState == null || owner == null)
                return;
            foreach (string str in ownerState.apne())
            {
                string key = str;
                if (key != null)
                {
                    if (areaEffectIndices == null)
                        areaEffectIndices = new Dictionary<string, int>(1)
                        {
                        {
                            "black_hole",
                            0
                        }
                        };
                    int effectIndex;
                    // Position is cast to int, which truncates toward zero: x −3.7 becomes −3. A
                    // name listed twice calls armh twice.
                    if (areaEffectIndices.TryGetValue(key, out effectIndex) && effectIndex == 0)
                        MonoBasicLevel.levelManager.arnr().armh((int)objectTransform.position.x, (int)objectTransform.position.z, ownerState.__n843c31b0edd6b40adaecd13c(), ownerState.__ne422890f83df8359158dde7b(), ownerState.__n7c755af07bf07d49e6e2361b(), owner);
                }
            }
        }

        public void Finish() => isFinished = true;

        public override bool __nab897fbdedfa502b2d839b6a() => isFinished;

        /// <summary>
        /// Keeps the base per-frame order, so the visual callback runs after the timers each frame.
        /// </summary>
        public override void __nc555eab45d08845ae9f10d45() => base.__nc555eab45d08845ae9f10d45();

        public override void __n064b59039fc2d97b04d82933() => base.__n064b59039fc2d97b04d82933();

        /// <summary>
        /// Throws AbstractFunctionException. It hides the base's empty method of the same name.
        /// </summary>
        public virtual void __n7c6348f7ea8a4e831aafe688() => throw new AbstractFunctionException();

        /// <summary>
        /// Where the base throws, this ends the explosion early. It is removed on the next removal
        /// check regardless of lifetime.
        /// </summary>
        public override void __n42809720add7c9285d851b6b() => Finish();

        public float __n39ba007e4f3123afdea23f20() => stateValue03;

        public float __n60734cbaf376719209137b4a() => stateValue02;

        public float __n60a74ccd9a3eeb9ee39d0fbd() => stateValue05;

        public float __ne48ad1d01f74999036479911() => stateValue04;

        public AttackData __nafd335e41d3bbca938bfd9e1(
            float damage,
            ICollision target)
        {
            // Damage is scaled by immobilizeRatio: 100 with a ratio of 0.2 gives 20. The third
            // argument is true when the target's x is less than the blast's.
            return DataLogicV2.abif(new AttackData(__n52b8ce9529783f5de541b487(), damage * immobilizeRatio, (double)target.__nbd4fc42a21f1f860a1030e6e().x - (double)objectTransform.position.x < 0.0, false, 0.0f, 0.0f, AttackData.AttackFeature.NativeAbility, AttackData.AttackType.Immobilize, AttackData.AttackSource.Other, AttackData.AttackRange.Normal, AttackData.AttackMode.Other, AttackData.AttackLevel.Normal));
        }

        public float __n8a7581186cce91bfcb258c81() => immobilizeRatio;
        public float GetAttackRatio() => __n8a7581186cce91bfcb258c81();

        public void SetProcChance(float chance) => procChance = chance;

        public void SetProcValue(float value) => procValue = value;

        public float __nf54b6bd467e5893e66a69e5e() => procValue;

        public float __n3e6b344042971bc7334681df() => stateValue09;

        /// <summary>
        /// Succeeds when a roll in [0, 1] is at most procChance minus resistance. For example, 0.3
        /// − 0.1 gives 0.2. When MonoBasicLevel.levelManager.arpf() is true, the threshold is also
        /// capped at PvPGeneralLogic.aaee. A threshold below 0 never succeeds.
        /// </summary>
        public bool __nd68f7bf845d67f3870c38017(float resistance)
        {
            float threshold = procChance - resistance;
            float roll = UnityEngine.Random.value;
            if (MonoBasicLevel.levelManager.arpf())
                threshold = Mathf.Min(threshold, PvPGeneralLogic.aaee);
            return (double)roll <= threshold;
        }

        /// <summary>
        /// Same roll as above against secondaryChance, with no cap applied.
        /// </summary>
        public bool __n18950c8fb8da7e567b5db7cd(float resistance)
        {
            float threshold = secondaryChance - resistance;
            float roll = UnityEngine.Random.value;
            return (double)roll <= threshold;
        }

        public bool __n433b4a8a8f6146424ec91f28() => stateFlag;

        public float __n0c296b7a09a3625de8b2f018() => stateValue10;

        public float __n2981239c2245de27d531e29c() => stateValue11;

        /// <summary>
        /// Dropped when there is no player state.
        /// </summary>
        public void __n488dd18b3472bf98987028cf(ISummonee summonee)
        {
            if (ownerState == null)
                return;
            ownerState.__n488dd18b3472bf98987028cf(summonee);
        }

        public float __n86e3ab3f13112044c9290547() => ownerValueA;

        public float __ne11b7559ab8336da8d60c725() => ownerValueB;

        public float __n8bac5e2264527776efce144e() => ownerValueC;

        public int __n0bccb20c1e6954898629a4af() => 0;

        /// <summary>
        /// Calls through owner without a null check, so it needs an owner.
        /// </summary>
        public override int __na768f894220cdae2ac798d95() => owner.__nce43ee4403938454977cd110();

        /// <summary>
        /// All attack data built in this class name the player as the attacker; this is null
        /// without an owner.
        /// </summary>
        public override IEntity __n52b8ce9529783f5de541b487() => (IEntity)owner;

        public float __n7fac881506fcb40e1779538a() => stateValue16;

        public float __nc7b99f1c681eaad2096f54c0() => stateValue17;

        public float __n8f11b05da785e43e713d0377() => stateValue18;

        // ISlower's and ITimeStoper's members, read as the player state reads them.
        public float GetSlowChance() => __n7fac881506fcb40e1779538a();
        public float GetSlowDuration() => __nc7b99f1c681eaad2096f54c0();
        public float GetSlowRatio() => __n8f11b05da785e43e713d0377();
        public float GetTimeStopDuration() => __n6c166939bbd94a6b63f83d11();

        public float __nb519be874447e0f0a38ee8ec() => stateValue13;

        /// <summary>
        /// Scaled by maxDamage: 0.5 with maxDamage 200 gives 100.
        /// </summary>
        public float __n6ba40e04705cb7ccfcaeb378() => stateValue14 * maxDamage;

        public float __nc56cf3565dd36e5ea09e8473() => stateValue15;

        public float __nd164c52bd61f51fbc290533b() => stateValue19;

        public float __nae1a37cd03b1a14adcd21616() => stateValue20;

        public float __n57589bce2c19b8f1fe68accf() => stateValue21;

        public float __na54ea6ca6463b21207d1c74c() => stateValue22;

        public float __n5692a83b2b71e9efce4fa23a() => stateValue23;

        public float __n7b8cedd02dc269dabcb39249() => stateValue24;

        public float __n9eef1d31f476d5414aeb8817() => stateValue32;

        /// <summary>
        /// Overwrites the value copied from the player state at construction.
        /// </summary>
        public void SetStateValue29(float value) => stateValue29 = value;

        public float __n8d2f1d8d885a4c3c0c449e12() => stateValue29;

        public float __nf918ca3d6b45b2043d35560a() => stateValue30;

        public float __n8e15300c2135fcc9ce567a25() => stateValue31;

        /// <summary>
        /// Also scaled by maxDamage, the same way as the getter above.
        /// </summary>
        public float __n5e24b50a31417174455a31c1() => stateValue33 * maxDamage;

        public float __nc292bfe6d12ec9a0ff845649() => stateValue34;

        public float __n0dcf836e8c7001d0faf4a4b2() => stateValue12;

        /// <summary>
        /// Forwards to the radial builder, so it includes falloff, critical and the state
        /// multiplier.
        /// </summary>
        public AttackData __nfbc5bc32805d29f815000497(
            ICollision target)
        {
            return __n3b1b07a15d2ef91320f5ba77(target);
        }

        public float __n5afca95c7d5190420fa373fe() => stateValue27;

        public float __n4a35ad75f928b2364bae7003() => stateValue28;

        public NPCSheepBuff.SheepType __nee3747da99ef96634d147b4b() => sheepType;

        public float __nd41ab920863795a707bd1797() => stateValue25;

        public float __n7991e5727f4e5f4d6d8e679e() => stateValue26;

        /// <summary>
        /// Both slash builders use a fixed copied damage, with the Default feature, no falloff and
        /// 0 force and angle.
        /// </summary>
        public AttackData __n167fa3bd837a7c1db48f1fdd(
            ICollision target)
        {
            return DataLogicV2.abif(new AttackData(__n52b8ce9529783f5de541b487(), slashDamage, (double)target.__nbd4fc42a21f1f860a1030e6e().x - (double)objectTransform.position.x < 0.0, false, 0.0f, 0.0f, AttackData.AttackFeature.Default, AttackData.AttackType.Slash, AttackData.AttackSource.Other, AttackData.AttackRange.Normal, AttackData.AttackMode.Other, AttackData.AttackLevel.Normal));
        }

        public AttackData __n6cd1a1a840a03e7e590161f9(
            ICollision target)
        {
            return DataLogicV2.abif(new AttackData(__n52b8ce9529783f5de541b487(), secondSlashDamage, (double)target.__nbd4fc42a21f1f860a1030e6e().x - (double)objectTransform.position.x < 0.0, false, 0.0f, 0.0f, AttackData.AttackFeature.Default, AttackData.AttackType.Slash, AttackData.AttackSource.Other, AttackData.AttackRange.Normal, AttackData.AttackMode.Other, AttackData.AttackLevel.Normal));
        }

        public float __ned84881810218c8698a054fd() => tertiaryChance;

        public float __nbe6554d953b60391e44550af() => stateValue35;

        public float __n6c166939bbd94a6b63f83d11() => extraValueB;

        /// <summary>
        /// Same roll against tertiaryChance, with no cap applied.
        /// </summary>
        public bool __nd388221116240aed3ee378a5(float resistance)
        {
            float threshold = tertiaryChance - resistance;
            float roll = UnityEngine.Random.value;
            return (double)roll <= threshold;
        }

        public float __n7ca19a2994e0f667ba5e504e() => extraValueA;

        /// <summary>
        /// Truncates the radius: 2.9 gives 2.
        /// </summary>
        public override int __n2b4c342f5433ebe591a1da77() => (int)radius;

        /// <summary>
        /// Declared virtual rather than override, so a call through a BaseDynamicObject reference
        /// reaches the base version, which returns default.
        /// </summary>
        public virtual AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target)
        {
            Vector3 targetPosition = target.__nbd4fc42a21f1f860a1030e6e();
            float dx = targetPosition.x - objectTransform.position.x;
            float dz = targetPosition.z - objectTransform.position.z;
            // Distance is measured in the x–z plane; height is ignored.
            float distance = Mathf.Sqrt((float)((double)dx * (double)dx + (double)dz * (double)dz));
            // Falloff is 1 at the centre and falls to 0 at the radius. With a radius of 0, the
            // division gives NaN or negative infinity, and the comparison picks 0.
            float falloff = (double)(1f - distance / radius) >= 0.0 ? 1f - distance / radius : 0.0f;
            // For example, max 100, min 20, radius 4 and distance 1 give a falloff of 0.75 and
            // damage of 20 + 80 × 0.75 = 80. At or beyond the radius the damage is minDamage.
            float damage = (maxDamage - minDamage) * falloff + minDamage;
            AttackData.AttackLevel attackLevel;
            if (isCritical)
            {
                // The critical factor is 2 plus criticalBonus, floored at 1. A bonus of 0.5 turns
                // 80 into 200.
                damage *= Mathf.Max(1f, 2f + criticalBonus);
                attackLevel = AttackData.AttackLevel.Strong;
            }
            else
                attackLevel = AttackData.AttackLevel.Normal;
            if (ownerState != null)
                damage *= ownerState.__n0b427acd4088d248408e38b3();
            // Force runs from maxForce at the centre down to minForce at the edge. The angle comes
            // from Atan2 of the z offset and the x offset from originX.
            return DataLogicV2.abif(new AttackData(__n52b8ce9529783f5de541b487(), damage, (double)target.__nbd4fc42a21f1f860a1030e6e().x - (double)objectTransform.position.x < 0.0, true, minForce + (maxForce - minForce) * falloff, Mathf.Atan2(targetPosition.z - objectTransform.position.z, targetPosition.x - originX), AttackData.AttackFeature.NativeAbility, attackType, AttackData.AttackSource.Other, AttackData.AttackRange.Normal, AttackData.AttackMode.Other, attackLevel));
        }

        public AttackData __n56b0b5c83946730ecf5ab1ec(ICollision target)
        {
            // Uses the player value copied at construction, with the Electric type and no force.
            return DataLogicV2.abif(new AttackData(__n52b8ce9529783f5de541b487(), thunderDamage, (double)target.__nbd4fc42a21f1f860a1030e6e().x - (double)objectTransform.position.x < 0.0, false, 0.0f, 0.0f, AttackData.AttackFeature.NativeAbility, AttackData.AttackType.Electric, AttackData.AttackSource.Other, AttackData.AttackRange.Normal, AttackData.AttackMode.Other, AttackData.AttackLevel.Normal));
        }

        public bool __n67df21b268fabeed13b2f2e4(ICollision target)
        {
            // The roll is drawn before the type test, so it is consumed for every target. Only a
            // BaseNPC whose apjk() is true can be killed.
            return (double)UnityEngine.Random.value < (double)GetInstantKillChance() && target is BaseNPC && (target as BaseNPC).apjk();
        }

        /// <summary>
        /// Read from the player on every call, not copied. Without a player it is 0, so the strict
        /// comparison above never succeeds.
        /// </summary>
        public float GetInstantKillChance() => owner != null ? owner.tsl.value : 0.0f;

        /// <summary>
        /// These getters return the public extra fields as they are when called.
        /// </summary>
        public float __n5ed9f33e4b004682e03bed14() => extraValueD;

        public float __nbc5959f43bc6e47175374b67() => extraValueE;

        public float __n678feb3f747a2d2f550e9442() => extraValueF;

        public float __nce175b867a1e88f9a5799858() => extraValueC;

        public bool __nfd43c46a32827174ded67c66() => extraFlag;
    }
}
