/*
 * Base class for level objects that each wrap one Unity GameObject. The initializer instantiates
 * the root object, or adopts the one it is given, and caches its Animation and Transform. On the
 * depth layout it places the object at height z times LevelConstants.agxh. The short-named public
 * methods each hand on through a chain of virtual aliases, so a subclass can override whichever
 * name it uses and the others still reach it. Each object keeps its own AudioSources in a
 * dictionary keyed by sound name; they are created on preload or first play and destroyed by
 * StopAllSounds. The destroy chain ends in TearDown, which releases the root object and every
 * sound.
 */
using MoleExceptions;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Most members here are virtual defaults that return zero, false, null or default, or do
    /// nothing. A subclass that does not override one gets that neutral answer instead of an error.
    /// The many alias properties read and write the same three fields (rootObject, objectAnimation,
    /// objectTransform), so setting any alias changes all of them.
    /// </summary>
    public class BaseDynamicObject : ICollision, IEntity, IEvader
    {
        /// <summary>
        /// Set by the initializer. It is returned by __nce43ee4403938454977cd110 and by every id
        /// alias (_GetID, getId, GetInstanceID), and Remove passes it to the level to find this
        /// object.
        /// </summary>
        protected int entityId;
        /// <summary>
        /// Either a fresh clone of the prefab or, with useExisting, the caller's own object.
        /// TearDown destroys it in both cases.
        /// </summary>
        protected GameObject rootObject;
        protected Animation objectAnimation;
        /// <summary>
        /// Cached once at init. GetPosition and IsRightFaced compare it with null through
        /// UnityEngine.Object equality, so they still answer after the root has been destroyed.
        /// </summary>
        protected Transform objectTransform;
        /// <summary>
        /// Returned by __ndbc1b4c900ffe48d575b5da5. PlaySoundForGroup also passes it as the only
        /// type in its query to the level.
        /// </summary>
        protected int objectType;
        protected int auxValue;
        protected float auxTimer;
        /// <summary>
        /// Is -1 after init and after TearDown. It changes only through __nc3aefc14ee1131201d705d4d
        /// or the weaponOwnerId property.
        /// </summary>
        protected int ownerId;
        /// <summary>
        /// Decides two things: whether the initializer places the object, and whether the per-frame
        /// entry calls aopr with the scaled depth.
        /// </summary>
        protected bool usesDepthLayout;
        /// <summary>
        /// isMarked and markId are set together by __nf028317dba283095d41cf211. Only markId takes
        /// part in the id comparison.
        /// </summary>
        protected bool isMarked;
        protected int markId;
        /// <summary>
        /// Created only in the initializer, so with the parameterless constructor it stays null
        /// until an init runs; every sound method needs it. The GameObject of each stored source
        /// belongs to this object and is destroyed by StopAllSounds.
        /// </summary>
        private Dictionary<string, AudioSource> soundSources;

        /// <summary>
        /// Sets nothing. Every field keeps its default until the initializer runs, either directly
        /// or through Init or InitStatic.
        /// </summary>
        public BaseDynamicObject()
        {
        }

        /// <summary>
        /// Forwards every argument to the virtual initializer. Because the call is virtual, a
        /// subclass override of the initializer runs from here, before that subclass's own
        /// constructor body.
        /// </summary>
        public BaseDynamicObject(
            GameObject prefab,
            int type,
            float x,
            float z,
            int id,
            bool useDepthLayout = true,
            bool useExisting = false) => __naf6e7a8f6997348343d9e0e7(prefab, type, x, z, id, useDepthLayout, useExisting);

        /// <summary>
        /// Can also run again through Init and InitStatic. Each run replaces soundSources with a
        /// new empty dictionary, resets ownerId and isMarked, and leaves markId as it was.
        /// </summary>
        public virtual void __naf6e7a8f6997348343d9e0e7(
            GameObject prefab,
            int type,
            float x,
            float z,
            int id,
            bool useDepthLayout = true,
            bool useExisting = false)
        {
            entityId = id;
            // With useExisting, the object passed in becomes the root itself. TearDown will then
            // destroy the caller's object rather than a copy.
            rootObject = !useExisting ? Object.Instantiate((Object)prefab) as GameObject : prefab;
            objectAnimation = rootObject.animation;
            objectTransform = rootObject.transform;
            usesDepthLayout = useDepthLayout;
            // Only the depth layout sets a position here. For example, x 3 and z 2 give (3, 2 ×
            // LevelConstants.agxh, 2). Otherwise the object keeps the position it already had, and
            // subclasses such as BaseExplosion place it themselves.
            if (usesDepthLayout)
                objectTransform.position = new Vector3(x, z * LevelConstants.agxh, z);
            objectType = type;
            // This -1 is the same value TearDown restores, and it is what _GetEntityOwnerId
            // returns until an owner id is set.
            ownerId = -1;
            isMarked = false;
            soundSources = new Dictionary<string, AudioSource>();
        }

        /// <summary>
        /// Per-frame entry point. It runs the update hook first and then the visual hook, so the
        /// visual step sees the position after this frame's movement.
        /// </summary>
        public virtual void __nc555eab45d08845ae9f10d45()
        {
            __n4e399d0536e9eb556ea05e7c();
            __nca6c6588fa01171b20074034();
            if (!usesDepthLayout)
                return;
            // The depth value is read from z after both hooks, so it includes any move made this
            // frame. Objects without the depth layout skip this call entirely.
            objectTransform.aopr(objectTransform.position.z * LevelConstants.agxh);
        }

        /// <summary>
        /// A subclass that overrides this short name replaces the whole visual chain below it, as
        /// BaseExplosion does. The chain's aliases in that subclass are then not called.
        /// </summary>
        protected virtual void __nca6c6588fa01171b20074034() => _UpdateVFX();

        /// <summary>
        /// Overriding this short name likewise bypasses every alias in the update chain. Only the
        /// override's own code runs each frame.
        /// </summary>
        protected virtual void __n4e399d0536e9eb556ea05e7c() => _Update();

        public int __ndbc1b4c900ffe48d575b5da5() => objectType;

        public virtual Vector3 __nbd4fc42a21f1f860a1030e6e() => GetPosition();

        public virtual bool __nab897fbdedfa502b2d839b6a() => IsToBeRemoved();

        public virtual void __n064b59039fc2d97b04d82933() => Destroy();

        /// <summary>
        /// The hook runs first so that a subclass can still reach rootObject before it is
        /// destroyed. StopAllSounds then destroys each sound's GameObject and empties the
        /// dictionary, so any later PlaySound builds new sources.
        /// </summary>
        private void TearDown()
        {
            OnDestroyGameObject();
            Object.Destroy((Object)rootObject);
            ownerId = -1;
            StopAllSounds();
        }

        public virtual int __nce43ee4403938454977cd110() => entityId;

        /// <summary>
        /// Throws unless a subclass overrides it. BaseExplosion maps it to Finish.
        /// </summary>
        public virtual void __n42809720add7c9285d851b6b() => throw new AbstractFunctionException();

        public virtual int __na768f894220cdae2ac798d95() => _GetEntityOwnerId();

        /// <summary>
        /// Writes the same field that weaponOwnerId exposes and that TearDown resets to -1.
        /// </summary>
        public virtual void __nc3aefc14ee1131201d705d4d(int id) => ownerId = id;

        public virtual bool __n3e8bc906d747a3ebcfcef434() => isMarked;

        /// <summary>
        /// Marking with a new id replaces the previous markId; there is no list of several marks.
        /// </summary>
        public virtual void __nf028317dba283095d41cf211(int id)
        {
            isMarked = true;
            markId = id;
        }

        /// <summary>
        /// Does not look at isMarked. It matches whatever markId holds, which is 0 before any mark
        /// and survives re-initialization.
        /// </summary>
        public virtual bool __nf2a8f5a7237bff17cfc695b8(int id) => markId == id;

        /// <summary>
        /// Throws InvalidStateException unless a subclass overrides it.
        /// </summary>
        public virtual int __nca358758f6d27e6cf4527293() => throw new InvalidStateException();

        public virtual int __n452ba1ddef80246c48be7690() => GetHeight();

        public virtual int __ne77b9a9ae9e30b0dbdb6f510() => GetWidth();

        /// <summary>
        /// Throws in the base. BaseExplosion overrides it to return its radius as an int.
        /// </summary>
        public virtual int __n2b4c342f5433ebe591a1da77() => throw new InvalidStateException();

        /// <summary>
        /// Every object reports active by default. isActive reads this value.
        /// </summary>
        public virtual bool __ne7cf46a078fed4fafd0b5e3a() => true;

        public virtual bool __n1f18d650d205d71d934c3646() => IsRightFaced();

        /// <summary>
        /// The base returns a fixed 1.
        /// </summary>
        public virtual float __n01ba4719c80b6fe911b091a7() => 1f;

        public virtual IEntity __n52b8ce9529783f5de541b487() => GetOwner();

        public virtual int __n2f0fd1e89b8de1d57292742e() => 0;

        public virtual int __n17ad7c180b87fe33a4031ee9() => -1;

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a key that is already present. So a name that
        /// was already preloaded or played, or a name repeated in the array, stops the loop at that
        /// entry.
        /// </summary>
        public void PreloadSounds(string[] soundNames)
        {
            foreach (string key in soundNames)
            {
                // Builds an AudioSource from the GameObject instantiated from
                // AssetBundleManager.abl().apbh(key). It is the same construction PlaySound uses
                // for a name not seen before.
                AudioSource component = (Object.Instantiate((Object)AssetBundleManager.abl().apbh(key)) as GameObject).GetComponent<AudioSource>();
                component.loop = false;
                soundSources.Add(key, component);
            }
        }

        /// <summary>
        /// Creates the source on first use. A source that is already playing is not restarted, and
        /// nothing plays while AudioGeneralLogicV2.IsSoundMute() is true. Looping is set after Play, so it
        /// only affects this playback onward.
        /// </summary>
        public void PlaySound(string soundName, bool loop = false)
        {
            if (!soundSources.ContainsKey(soundName))
            {
                AudioSource component = (Object.Instantiate((Object)AssetBundleManager.abl().apbh(soundName)) as GameObject).GetComponent<AudioSource>();
                component.loop = false;
                soundSources.Add(soundName, component);
            }
            // Muting is checked only after the source has been created, so a muted first call
            // still creates and keeps the source for later.
            if (AudioGeneralLogicV2.IsSoundMute() || soundSources[soundName].isPlaying)
                return;
            soundSources[soundName].Play();
            soundSources[soundName].loop = loop;
        }

        /// <summary>
        /// Lets at most maxPlayers objects from the level's query play the sound and stops it on
        /// every other object in the result. This object takes part only if the query returns it.
        /// </summary>
        public void PlaySoundForGroup(string soundName, bool loop = false, int maxPlayers = 4)
        {
            // The query carries one type, this object's objectType, and -1. Only the order of the
            // returned list matters below.
            List<BaseDynamicObject> baseDynamicObjectList = MonoBasicLevel.levelManager.arnr().agvv(new int[1]
            {
        objectType
            }, -1);
            for (int index = 0; index < baseDynamicObjectList.Count; ++index)
            {
                // For example, with 6 objects and the default maxPlayers of 4, indices 0 to 3 call
                // PlaySound and indices 4 and 5 call StopSound. With a maxPlayers of 0 or less,
                // every object stops.
                if (index < maxPlayers)
                    baseDynamicObjectList[index].PlaySound(soundName, loop);
                else
                    baseDynamicObjectList[index].StopSound(soundName);
            }
        }

        /// <summary>
        /// Does nothing for an unknown name or a stopped source. A volume set while stopped is
        /// dropped, and the next play uses the volume the source last had.
        /// </summary>
        public void SetSoundVolume(string soundName, float volume)
        {
            if (!soundSources.ContainsKey(soundName) || !soundSources[soundName].isPlaying)
                return;
            soundSources[soundName].volume = volume;
        }

        /// <summary>
        /// Unlike StopSound, this destroys the sources too. Sounds played afterwards are built anew
        /// from the asset bundle.
        /// </summary>
        public void StopAllSounds()
        {
            foreach (AudioSource audioSource in soundSources.Values)
            {
                audioSource.Stop();
                Object.Destroy((Object)audioSource.gameObject);
            }
            // Cleared only after the loop, because changing a Dictionary while a foreach runs over
            // it throws.
            soundSources.Clear();
        }

        /// <summary>
        /// Keeps the source in the dictionary, so a later PlaySound reuses it without building a
        /// new one.
        /// </summary>
        public void StopSound(string soundName)
        {
            if (!soundSources.ContainsKey(soundName))
                return;
            soundSources[soundName].Stop();
        }

        /// <summary>
        /// Pauses or resumes every sound of this object, depending on
        /// MonoBasicLevel.levelManager.arpa(). When that is true every playing source pauses;
        /// otherwise paused sources may resume.
        /// </summary>
        public virtual void __nace2f803026668b66bf08686()
        {
            if (MonoBasicLevel.levelManager.arpa())
            {
                foreach (string key in soundSources.Keys)
                {
                    // Pause keeps the playback time, and the resume branch below depends on that.
                    if (soundSources[key].isPlaying)
                        soundSources[key].Pause();
                }
            }
            else
            {
                foreach (string key in soundSources.Keys)
                {
                    // A source resumes only when sound is not muted, it is not playing and its
                    // time is not 0. A source at position 0 stays silent.
                    if (!AudioGeneralLogicV2.IsSoundMute() && (double)soundSources[key].time != 0.0 && !soundSources[key].isPlaying)
                        soundSources[key].Play();
                }
            }
        }

        /// <summary>The root object's transform, under the name the subclasses use.</summary>
        public Transform transform => objectTransform;

        // Names the subclasses give this hook; __n52b8ce9529783f5de541b487 hands on to the first and each to the next.
        public virtual IEntity GetOwner() => GetAttacker();
        public virtual IEntity GetAttacker() => GetWeaponOwner();
        public virtual IEntity GetWeaponOwner() => GetEntityCaster();
        public virtual IEntity GetEntityCaster() => GetMaster();
        public virtual IEntity GetMaster() => _GetEntityOwner();
        public virtual IEntity _GetEntityOwner() => null;

        // Names the subclasses give this hook; __nab897fbdedfa502b2d839b6a hands on to the first and each to the next.
        public virtual bool IsToBeRemoved() => IsFinished();
        public virtual bool IsFinished() => ShouldDestroy();
        public virtual bool ShouldDestroy() => CheckToBeDeleted();
        public virtual bool CheckToBeDeleted() => IsToBeRemove();
        public virtual bool IsToBeRemove() => IsCanBeRecycle();
        public virtual bool IsCanBeRecycle() => _IsDead();
        public virtual bool _IsDead() => IsDead();
        public virtual bool IsDead() => DeathFlag();
        public virtual bool DeathFlag() => IsBeingRemoved();
        public virtual bool IsBeingRemoved() => IsRemovalStarted();
        /// <summary>
        /// End of the removal chain, and it throws AbstractFunctionException. So every subclass
        /// must override this name, another name in the chain, or the short-named hook itself, as
        /// BaseExplosion does with isFinished.
        /// </summary>
        public virtual bool IsRemovalStarted() => throw new AbstractFunctionException();

        // Names the subclasses give this hook; __n4e399d0536e9eb556ea05e7c hands on to the first and each to the next.
        protected virtual void _Update() => OnUpdate();
        protected virtual void OnUpdate() => Update();
        public virtual void Update() => UpdatePosition();
        protected virtual void UpdatePosition() => CheckInteractable();
        protected virtual void CheckInteractable() => UpdateBehaviour();
        protected virtual void UpdateBehaviour() => Core();
        protected virtual void Core() => _Tick0();
        protected virtual void _Tick0() => _BattleFixedUpdate();
        protected virtual void _BattleFixedUpdate() => _OnUpdate();
        protected virtual void _OnUpdate() => PublicUpdate();
        protected virtual void PublicUpdate() => FixedUpdate();
        // The last name has no step of its own: subclasses that override it call it as their base step.
        protected virtual void FixedUpdate() { }

        // Names the subclasses give this hook; __nca6c6588fa01171b20074034 hands on to the first and each to the next.
        protected virtual void _UpdateVFX() => UpdateView();
        protected virtual void UpdateView() => UpdateEffects();
        protected virtual void UpdateEffects() => LateCore();
        protected virtual void LateCore() => HandleAngularVelocity();
        protected virtual void HandleAngularVelocity() => _Tick1();
        protected virtual void _Tick1() => OnLateUpdate();
        public virtual void OnLateUpdate() => UpdateCostume();
        protected virtual void UpdateCostume() => _LateEnterBattleMap();
        // The last name has no step of its own: subclasses that override it call it as their base step, and
        // subclasses with no late step override none of these names.
        protected virtual void _LateEnterBattleMap() { }

        // Names the subclasses give this hook; __n064b59039fc2d97b04d82933 hands on to the first and each to the next.
        public virtual void Destroy() => OnRelease();
        public virtual void OnRelease() => ResetGameEntityLogic();
        public virtual void ResetGameEntityLogic() => OnDestroy();
        public virtual void OnDestroy() => DestroySelf();
        public virtual void DestroySelf() => OnRemoved();
        public virtual void OnRemoved() => Deinit();
        public virtual void Deinit() => Cleanup();
        public virtual void Cleanup() => PostEntityDestory();
        public virtual void PostEntityDestory() => RemoveEntity();
        public virtual void RemoveEntity() => ForceFinalize();
        public virtual void ForceFinalize() => _BeforeDestorySetProperty();
        /// <summary>
        /// End of the destroy chain. A subclass override of any name in it that does not call its
        /// base skips TearDown, and the root object and sounds then stay.
        /// </summary>
        public virtual void _BeforeDestorySetProperty() => TearDown();

        // Names the subclasses give this hook; __ne77b9a9ae9e30b0dbdb6f510 hands on to the first and each to the next.
        public virtual int GetWidth() => _GetStaticCircleGridWidth();
        /// <summary>
        /// Throws unless a subclass overrides this name or GetWidth.
        /// </summary>
        public virtual int _GetStaticCircleGridWidth() => throw new InvalidStateException();

        // Names the subclasses give this hook; __n452ba1ddef80246c48be7690 hands on to the first and each to the next.
        public virtual int GetHeight() => _GetStaticCircleGridHeight();
        /// <summary>
        /// Throws unless a subclass overrides this name or GetHeight.
        /// </summary>
        public virtual int _GetStaticCircleGridHeight() => throw new InvalidStateException();

        // Names the subclasses give this hook; __nbd4fc42a21f1f860a1030e6e hands on to the first and each to the next.
        public virtual Vector3 GetPosition() => (Object)objectTransform == (Object)null ? Vector3.zero : objectTransform.position;

        // Names the subclasses give this hook; __n1f18d650d205d71d934c3646 hands on to the first and each to the next.
        public virtual bool IsRightFaced() => (Object)objectTransform == (Object)null || (double)objectTransform.localScale.x > 0.0;

        // Members the subclasses override and their callers use, in the subclasses' own words.
        public virtual AttackData __n3b1b07a15d2ef91320f5ba77(ICollision collision) { return default; }
        protected virtual void __n4035dc9b43ed6ea1464a92b4() { }
        public virtual float __n5692a83b2b71e9efce4fa23a() { return 0; }
        public virtual float __n57589bce2c19b8f1fe68accf() { return 0; }
        public virtual void __n68aa2e2ee5dff96e3355e6c7() { }
        public virtual float __n7991e5727f4e5f4d6d8e679e() { return 0; }
        public virtual float __n7b8cedd02dc269dabcb39249() { return 0; }
        public virtual void __n7c6348f7ea8a4e831aafe688() { }
        public virtual float __n7fac881506fcb40e1779538a() { return 0; }
        public virtual bool __n8cbe9b40a9caad8751f0d148() { return false; }
        public virtual float __n8f11b05da785e43e713d0377() { return 0; }
        public virtual float __na54ea6ca6463b21207d1c74c() { return 0; }
        public virtual float __nae1a37cd03b1a14adcd21616() { return 0; }
        public virtual float __nc7b99f1c681eaad2096f54c0() { return 0; }
        public virtual float __nd164c52bd61f51fbc290533b() { return 0; }
        public virtual float __nd41ab920863795a707bd1797() { return 0; }
        /// <summary>
        /// This and the other Animation-typed properties (animation, animationMap, animations,
        /// charAnimation, kne, minerAnimationWrapper) all read and write objectAnimation.
        /// </summary>
        public Animation _animation { get => objectAnimation; set => objectAnimation = value; }
        public AudioSource _audioThrowEffect;
        public float _breakChargingDecayDelay;
        public List<int> _bulletKillEvents;
        protected virtual void _CastGameObjectA() { }
        public virtual void _DestroyThrowBatchFromFactory() { }
        public virtual void _EnterBattleMapBattle() { }
        /// <summary>
        /// gameObject, entityGo, knd and m_goEntity are further aliases of rootObject. Assigning
        /// through any of them changes the object TearDown destroys.
        /// </summary>
        public GameObject _entityObject { get => rootObject; set => rootObject = value; }
        public virtual IEntity _GetAttacker() { return default; }
        public virtual int _GetDefaultTimeSliceXCenter() { return 0; }
        public virtual int _GetDefaultTimeSliceZ() { return 0; }
        // The name the subclasses give the owner id hook; __na768f894220cdae2ac798d95 hands on to it.
        public virtual int _GetEntityOwnerId() => ownerId;
        public virtual float _GetHorizontalSlideSpeed() { return 0; }
        /// <summary>
        /// Returns the entity id from the initializer, not a UnityEngine.Object instance id.
        /// </summary>
        public virtual int _GetID() => __nce43ee4403938454977cd110();
        public virtual int _GetSkillId() { return 0; }
        public virtual int _GetStaticCircleGridDepth() { return 0; }
        public virtual float _GetStaticCircleRadius() { return 0; }
        protected virtual void _Init() { }
        /// <summary>
        /// The facing hook is true for right-facing, so this is true when localScale.x is 0 or
        /// negative.
        /// </summary>
        public virtual bool _IsLeft() => !__n1f18d650d205d71d934c3646();
        public bool _isRemoved;
        public virtual void _OnAddToCompletionTerminator() { }
        protected virtual void _OnFirstUpdate() { }
        public IEntity _owner;
        public float _ownerID;
        public float _ownerRefPlayer;
        public virtual void _Remove() { }
        /// <summary>
        /// _transform, charTransform, entityRoot, floatingObject, knf, m_knRectTee and thing are
        /// further aliases of objectTransform.
        /// </summary>
        public Transform _rootTransform { get => objectTransform; set => objectTransform = value; }
        public virtual void _SetThrowBatchFactoryFullCacheFlag() { }
        public int _staticId;
        public int _throwType;
        public Transform _transform { get => objectTransform; set => objectTransform = value; }
        public virtual void Activate() { }
        public virtual void Active() { }
        public virtual int addAttackerToOwner() { return 0; }
        /// <summary>
        /// The array overload preloads the names, and the name-and-bool overload plays one sound,
        /// with the bool as its loop flag.
        /// </summary>
        public virtual void AddSound(string[] p0) => PreloadSounds(p0);
        public virtual void AddSound(string p0, bool p1) => PlaySound(p0, p1);
        public Animation animation { get => objectAnimation; set => objectAnimation = value; }
        public Animation animationMap { get => objectAnimation; set => objectAnimation = value; }
        public Animation animations { get => objectAnimation; set => objectAnimation = value; }
        public virtual bool attachableToPlayer() { return false; }
        public float AttackCrit;
        public float attackDelay;
        public virtual int attackOwnerIfExists() { return 0; }
        public float AttackPhy;
        public float attackScale;
        public AudioSource audio;
        public AudioSource audioSource;
        public int avatarStatus;
        public float baseDamage;
        public float BattleInfo;
        public float belongToState;
        public float blowRate;
        public float body_clip_start_position;
        public float bodyguardArea;
        public float bodyHp;
        public virtual AttackData buildAttackData(ICollision other) { return default; }
        public virtual bool canUse() { return false; }
        public Animation charAnimation { get => objectAnimation; set => objectAnimation = value; }
        public Transform charTransform { get => objectTransform; set => objectTransform = value; }
        public virtual float ColliderHoldTime() { return 0; }
        public float[] COLOR_LIST;
        public int configId;
        /// <summary>
        /// Empty in the base. Unlike Init and InitStatic, it does not forward to the initializer.
        /// </summary>
        public virtual void ctor(GameObject obj, int model, float p2, float p3, int skillId, bool p5, bool isForeground) { }
        public int curHp;
        public float curHpRecoverTime;
        public bool deathFlag;
        public virtual void destroy() { }
        public virtual int DestroyDelay() { return 0; }
        public virtual void destroyEffect() { }
        public virtual void DestroyEntity() { }
        public virtual int DestroyInfluenceDelayFrames() { return 0; }
        public virtual void DestroyObject() { }
        public virtual void DestroyProjectile() { }
        public virtual void destroySelf() { }
        public float DieTime;
        public bool disabled;
        public float disasterRadius;
        public float disasterValue;
        public virtual void doBoom_ClientOnly() { }
        public virtual void DoKilled() { }
        public virtual void doUpdate() { }
        public virtual bool EnableUpdateDynamicObject() { return false; }
        public float endEventT;
        public float EnergyRecoveryRatioOnAttack;
        public float EntityConfigV2;
        public float entityData;
        public GameObject entityGo { get => rootObject; set => rootObject = value; }
        public Transform entityRoot { get => objectTransform; set => objectTransform = value; }
        protected virtual void Explode() { }
        public float ExplodeRadius;
        public virtual void ExplodeWithoutDamage() { }
        public float extraHitBonus;
        public List<int> failAction_Success;
        protected virtual void FindRemovalTarget() { }
        public int fixedDeltaPowerAdd;
        public virtual void FixedUpdatePosition() { }
        public Transform floatingObject { get => objectTransform; set => objectTransform = value; }
        public virtual void FlyTo(Vector3 target, float speed) { }
        public int for_platform;
        public GameObject gameObject { get => rootObject; set => rootObject = value; }
        public virtual AttackData GetAttackData(ICollision oppo) { return default; }
        public virtual int getAttackLevel() { return 0; }
        public virtual int getBreakType() { return 0; }
        public virtual int GetBulletType() { return 0; }
        public virtual IEntity getCaster() { return default; }
        /// <summary>
        /// GetCenterPos, GetCurrentLocation and getPosition all return the position hook, which is
        /// the transform position, or Vector3.zero without a transform.
        /// </summary>
        public virtual Vector3 GetCenterPos() => __nbd4fc42a21f1f860a1030e6e();
        public virtual int GetColliInterval() { return 0; }
        public virtual int GetColliRange() { return 0; }
        public virtual int getCtrlPriority() { return 0; }
        public virtual int GetCurrentHitPoints() { return 0; }
        public virtual Vector3 GetCurrentLocation() => __nbd4fc42a21f1f860a1030e6e();
        public virtual int getCurTransit_ClientOnly() { return 0; }
        public virtual int GetDamage() { return 0; }
        public virtual int GetDamageBelongID() { return 0; }
        public virtual float GetDamageMultiplier() { return 0; }
        public virtual float GetDamageRatio() { return 0; }
        public virtual float getDecreaseRate() { return 0; }
        public virtual float GetDelay() { return 0; }
        public virtual int GetDepth() { return 0; }
        public virtual bool GetDirectIsLeft() { return false; }
        public virtual int GetEchoDist() { return 0; }
        public virtual int getEffectRange() { return 0; }
        public virtual float GetEndPosition() { return 0; }
        public virtual IEntity GetEntity() { return default; }
        public virtual IEntity getEntityType() { return default; }
        /// <summary>
        /// isFrontFaceToRight and IsFaceRight also follow the facing hook, while IsFaceLeft and
        /// IsFacingLeft negate it.
        /// </summary>
        public virtual bool GetFacingDirection() => __n1f18d650d205d71d934c3646();
        public virtual int GetHitLimit() { return 0; }
        public virtual int GetHpHitminusCg() { return 0; }
        public virtual int GetHpHitplusCg() { return 0; }
        /// <summary>
        /// Both this and GetInstanceID return entityId.
        /// </summary>
        public virtual int getId() { return __nce43ee4403938454977cd110(); }
        public virtual int GetInstanceID() => __nce43ee4403938454977cd110();
        public virtual float getKillTimer() { return 0; }
        public virtual int getMaxUseDistance() { return 0; }
        public virtual int GetOffset() { return 0; }
        public virtual int GetOrderID() { return 0; }
        public virtual Vector3 getPosition() => __nbd4fc42a21f1f860a1030e6e();
        public virtual int GetPrimaryElement() { return 0; }
        public virtual float GetRadius() { return 0; }
        public virtual int GetReportActionType() { return 0; }
        public virtual int GetReportElementType() { return 0; }
        public virtual IEntity GetReporter() { return default; }
        public virtual int GetScore() { return 0; }
        public virtual int GetSecondaryElement() { return 0; }
        public virtual int GetSelfPriority() { return 0; }
        public virtual IEntity getSenderID() { return default; }
        public virtual AttackData GetShieldAttackData(ICollision entity) { return default; }
        public virtual float GetShieldProp() { return 0; }
        public virtual float GetSimulatedZ() { return 0; }
        public virtual int getSkillId() { return 0; }
        public virtual int GetSkillLevel() { return 0; }
        public virtual Vector3 GetStartPosition() { return default; }
        public virtual int GetStoneId() { return 0; }
        public virtual int GetSweepDist() { return 0; }
        public virtual float GetTransitTimer() { return 0; }
        public virtual int getUsageCount() { return 0; }
        public virtual float GetVerticalCenterOffset() { return 0; }
        public virtual int GetWeaponId() { return 0; }
        public virtual float GetWeaponScaleV2() { return 0; }
        public virtual void hideDisappear() { }
        public float hitAudio;
        public List<int> hitTypeList;
        public Flasher hp_flasher;
        public Flasher hurt_flasher;
        public int HurtTimes;
        public int id;
        /// <summary>
        /// Both eighteen-argument initializers are empty in the base and do not run the object
        /// initializer.
        /// </summary>
        public virtual void init(GameObject projectile, int quavaVanId, int projectileId, Vector3 direction, bool isPlayerControlX, Vector2 videoInfo, Vector2 createTimeInfo, Vector2 destroyTimeInfo, int activatedTimeScale, int deadTimeScale, BasicPlayer owner, bool p11, float p12, float p13, string audioAddress, int skillIndex, BasePlayerState playerState, bool p17) { }
        public virtual void Init(GameObject startObj, int p1, int weaponId, Vector3 startPos, bool isLeft, Vector2 targetOffset, Vector2 weaponSize, Vector2 scaleSize, int playerEffectId, int directionFlag, BasicPlayer player, bool p11, float p12, float p13, string bundleName, int skillId, BasePlayerState _playerState, bool p17) { }
        /// <summary>
        /// Forwards by position: the second argument becomes the object type, p2 becomes x and p3
        /// becomes z (an int widened to float). The parameter named z becomes the entity id.
        /// </summary>
        public virtual void Init(GameObject baseOwner, int ArrowFireAreaMagicNumber, float p2, int p3, int z, bool p5, bool p6) => __naf6e7a8f6997348343d9e0e7(baseOwner, ArrowFireAreaMagicNumber, p2, p3, z, p5, p6);
        protected virtual void initComponents() { }
        protected virtual void initHitCallback() { }
        /// <summary>
        /// Forwards by position: p1 becomes the type, p2 x, p3 z, and level becomes the entity id.
        /// </summary>
        public virtual void InitStatic(GameObject bombGO, int p1, float p2, float p3, int level, bool p5, bool p6) => __naf6e7a8f6997348343d9e0e7(bombGO, p1, p2, p3, level, p5, p6);
        public virtual bool isActive() => __ne7cf46a078fed4fafd0b5e3a();
        public virtual bool IsBombed() { return false; }
        public bool isCast;
        public bool isDead;
        public bool isDestroied;
        public bool isDestroyed;
        /// <summary>
        /// Both this and isRemoved answer through the removal hook, so in BaseExplosion they read
        /// isFinished.
        /// </summary>
        public virtual bool IsDestroyed() => __nab897fbdedfa502b2d839b6a();
        public virtual bool IsFaceLeft() => !__n1f18d650d205d71d934c3646();
        public virtual bool IsFaceRight() => __n1f18d650d205d71d934c3646();
        public virtual bool IsFacingLeft() => !__n1f18d650d205d71d934c3646();
        /// <summary>
        /// Returns false whatever localScale.x is; it is not tied to the facing hook.
        /// </summary>
        public virtual bool IsFacingRight() { return false; }
        public virtual bool isFrontFaceToRight() => __n1f18d650d205d71d934c3646();
        public virtual bool isHiding() { return false; }
        public virtual bool IsHit() { return false; }
        public virtual bool IsHittable() { return false; }
        public virtual bool IsPowerImmense() { return false; }
        public virtual bool isRecycled() { return false; }
        public virtual bool isRemoved() => __nab897fbdedfa502b2d839b6a();
        public virtual bool isSticking() { return false; }
        public virtual bool IsValid() { return false; }
        public virtual bool IsWorking() { return false; }
        public float kmc;
        public GameObject knd { get => rootObject; set => rootObject = value; }
        public Animation kne { get => objectAnimation; set => objectAnimation = value; }
        public Transform knf { get => objectTransform; set => objectTransform = value; }
        public int knj;
        public bool knk;
        public bool knl;
        /// <summary>
        /// Forwards to PlaySoundForGroup, with p2 as the maximum number of players.
        /// </summary>
        public virtual void kno(string p0, bool p1, int p2) => PlaySoundForGroup(p0, p1, p2);
        public float kpw;
        public float kve;
        public float kvf;
        public int kvg;
        public float kvm;
        public float kvp;
        public float kxl;
        public virtual void kye(GameObject initData, int p1, int throwerType, Vector3 position, bool isFaceRight, Vector2 minVelocityRange, Vector2 maxVelocityRange, Vector2 impulseRange, int throwerSubType, int attackTypeID, BasicPlayer masterPlayer, bool p11, float p12, float p13, string pool, int sessionId, BasePlayerState playerState, bool p17) { }
        public virtual void kyf() { }
        public float lfe;
        public float lff;
        public float lfg;
        public float lfj;
        public virtual void lni() { }
        public virtual AttackData lockHitTarget(ICollision other) { return default; }
        public virtual void lte(Vector3 target, float num4) { }
        public virtual void lvj() { }
        public virtual void lvk(Vector3 p0) { }
        public virtual void lvl() { }
        public virtual void lvm() { }
        public float m_ActorPositionX;
        public float m_Duration;
        public GameObject m_goEntity { get => rootObject; set => rootObject = value; }
        public float m_iCampID;
        public Transform m_knRectTee { get => objectTransform; set => objectTransform = value; }
        public BasicPlayer m_Player;
        public float m_Splash;
        public virtual void MarkForPlayerDestroy() { }
        public float maskRemovee;
        public Animation minerAnimationWrapper { get => objectAnimation; set => objectAnimation = value; }
        public Thrower_Mine MineSource;
        public int nextWingmanStatus;
        public virtual void NotifyQuest() { }
        public virtual void OnActivate() { }
        public System.Action<BaseExplosion> OnCoollisionRelease;
        public virtual void OnDeactivate() { }
        protected virtual void OnDestroyGameObject() { }
        public virtual void OnDrawGizmos() { }
        public virtual void OnEchoColldedOpponent() { }
        protected virtual void OnEnvironmentHit() { }
        public virtual void OnHit() { }
        public virtual void OnPhysicalBlock() { }
        protected virtual void OnSpawn() { }
        public System.Action<Vector3> OnSplash;
        public IEntity owner;
        public AudioSource pickSound;
        /// <summary>
        /// Plays the given source directly, with no mute check and no entry in soundSources.
        /// </summary>
        public virtual void play_sound(AudioSource LaughSound) => LaughSound.Play();
        public virtual void PlayAudio(string p0, bool p1) => PlaySound(p0, p1);
        public float playerState;
        public virtual void playSound(string soundName, bool loop) => PlaySound(soundName, loop);
        /// <summary>
        /// Despite its name, this overload only sets the volume of a source that is already
        /// playing.
        /// </summary>
        public virtual void playSound(string soundName, float volume) => SetSoundVolume(soundName, volume);
        public virtual void PreCacheAudio(string[] names) => PreloadSounds(names);
        public Object prefabInstance;
        public Object prototypeObjA;
        public float Radius;
        public virtual void ReactShuriken() { }
        protected virtual void ReadyToHit() { }
        protected virtual void ReceiveEvents() { }
        public virtual float Recover() { return 0; }
        public virtual void recycle() { }
        public float reducePowerParameter;
        public XPer regulator;
        // Tears the object down and drops it from the level's dynamic objects, as the level's own removal by id does.
        public virtual void Remove() => MonoBasicLevel.levelManager.arnr().Remove(__nce43ee4403938454977cd110());
        public virtual void reset() { }
        public virtual float Rotate(float p0, bool p1, bool p2) { return 0; }
        public virtual void SetAngle(float num) { }
        public virtual void setOnTransitFunc(System.Action<int> p0) { }
        public virtual void SetSpeed(float p0) { }
        public virtual void SetState(object p0, int? p1) { }
        public virtual void SetTransitState(int p0) { }
        public virtual void SetTransitTimer(float p0) { }
        /// <summary>
        /// Both overloads preload through PreloadSounds, so a name already present throws there.
        /// </summary>
        public virtual void setupSound(string p0, string p1) => PreloadSounds(new string[] { p0, p1 });
        public virtual void setupSound(string p0) => PreloadSounds(new string[] { p0 });
        public virtual void SetWidth(float p0) { }
        public ShadowParticle shadow;
        public float shieldValue;
        public virtual bool shouldDestroyWithClearAllObjsInLevel() { return false; }
        public virtual void showHitTrace() { }
        public int skillId;
        public float[] skillRange;
        public virtual int soakBarrierByThrower() { return 0; }
        public List<GameObject> sounds;
        public float StaggerRatioMax;
        public float StaggerRatioMin;
        public float startHurtTime;
        public int stateMask;
        protected virtual void statusTransition_Thrown_2() { }
        public BasicPlayer target;
        public List<int> targetType;
        public virtual void Terminate() { }
        public Transform thing { get => objectTransform; set => objectTransform = value; }
        public GameObject thingObject;
        public float thrower;
        public float ThrowerAnimation;
        public float ThrowerKillValue;
        public Transform ThrowerObject;
        public float ThrowerPower;
        public int towardChartID;
        public int TYPE_ID;
        public bool unableInit;
        public virtual void UnInit() { }
        protected virtual void updateInternal() { }
        protected virtual void updateLogic() { }
        public virtual void use() { }
        public List<int> usedSkillIds;
        public virtual void Vanish() { }
        public Transform view;
        public virtual void WasDestroyed() { }
        public float weaponEffect;
        public float weaponId;
        public int weaponIndex;
        public float weaponModel;
        /// <summary>
        /// Shares ownerId with __nc3aefc14ee1131201d705d4d and _GetEntityOwnerId, and TearDown
        /// resets it to -1.
        /// </summary>
        public int weaponOwnerId { get => ownerId; set => ownerId = value; }
    }
}
