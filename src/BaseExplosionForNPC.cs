/*
 * Models a timed area attack owned by an NPC, driven frame by frame through PublicUpdate. Three
 * countdowns set at construction run side by side. When the splash timer runs out, OnSplash fires
 * once with the object's position. When the find delay runs out, FindRemovalTarget runs once to
 * query InteractiveManager for colliding entities. When the duration runs out, LogicUpdate marks
 * the object dead through Remove. GetAttackData then turns each hit opponent into an AttackData
 * whose damage and stagger fall off linearly with distance, using the x captured by
 * FindRemovalTarget as the push origin, so that scan must run before attack data is requested.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace QuavaVan {
    public class BaseExplosionForNPC : BaseDynamicObject,
        IAttackerV2,
        IDirectRatioAttacker,
        IMindRober,
        IRemover,
        IWeaponSlower
    {
        /// <summary>
        /// Set by Remove, which runs when the duration expires or on OnEchoColldedOpponent, and
        /// reported through DeathFlag.
        /// </summary>
        protected bool deathFlag = false;
        /// <summary>
        /// Owning NPC. It may be null, which leaves the attack source as None in GetAttackData and
        /// makes SetMindSourceID do nothing.
        /// </summary>
        protected BaseNPC Attacker = null;
        /// <summary>
        /// Falloff distance for GetAttackData. It is also cast to int for GetEchoDist and
        /// GetSweepDist, so 2.9 reports 2.
        /// </summary>
        protected float Radius;
        /// <summary>
        /// Damage at the centre, where attenuation is 1. DirectAttackCrit is the damage at or
        /// beyond Radius, where attenuation is 0.
        /// </summary>
        protected float DirectAttackPhy;
        protected float DirectAttackCrit;

        /// <summary>
        /// Passed as the type argument of every AttackData this object builds.
        /// </summary>
        protected AttackData.AttackType RemoveSource;
        /// <summary>
        /// Public tuning values that GetAttackDamage, GetRemoveRatio and GetStareRatio return
        /// unchanged.
        /// </summary>
        public float Resistance;
        public float Splinter;
        public float StareRatio;

        /// <summary>
        /// Stagger is StaggerRatioMin at the centre and StaggerRatioMax at the edge, and
        /// GetAttackData interpolates between them.
        /// </summary>
        protected float StaggerRatioMin;
        protected float StaggerRatioMax;

        /// <summary>
        /// Interaction types to query. The field holds the caller's list by reference, so
        /// FindRemovalTarget's removal of 49 also changes the list the caller passed in.
        /// </summary>
        protected List<int> hitTypeList;

        /// <summary>
        /// Seconds left before LogicUpdate runs. The constructors overwrite the 0.3 default.
        /// </summary>
        protected float m_Duration = 0.3f;
        /// <summary>
        /// Splash countdown in seconds. m_bSplashed limits OnSplash to a single call.
        /// </summary>
        protected float m_Splash;
        protected bool m_bSplashed = false;
        /// <summary>
        /// Countdown in seconds before FindRemovalTarget. m_bFindRemove limits the scan to a single
        /// call.
        /// </summary>
        protected float m_findRemoveValue = 0;
        protected bool m_bFindRemove = false;
        protected Action<Vector3> OnSplash;
        protected Action<BaseExplosionForNPC> m_OnDestroyGameObject;
        /// <summary>
        /// X position captured when the scan runs. GetAttackData uses it, not the current position,
        /// as the x origin of the push angle.
        /// </summary>
        protected float m_ActorPositionX;
        /// <summary>
        /// Returned by GetMindSourceID and GetMindRobCount. Nothing in this class changes it.
        /// </summary>
        public int GotAttackCount = 0;

        public BaseExplosionForNPC()
        {
        }

        /// <summary>
        /// The y of pos is discarded: the object is placed at height pos.z * SCALE_Y, so z drives
        /// the vertical position as well.
        /// </summary>
        public BaseExplosionForNPC(
            GameObject prefab,
            int level,
            Vector3 pos,
            BaseNPC Attacker,
            List<int> hitTypeList,
            float DamagePhy,
            float DamageCrit,
            float Radius,
            float StaggerRatioMin,
            float StaggerRatioMax,
            float findRemoveDelay,
            float duration,
            float splash,
            AttackData.AttackType AttackType,
            Action<Vector3> onSplash,
            Action<BaseExplosionForNPC> onDestroyGameObject = null)
                : base(prefab, 536887040, pos.x, pos.z, level, false, false)
        {
            gameObject.transform.position = new Vector3(pos.x, (pos.z * LevelConstants.SCALE_Y), pos.z);
            deathFlag = false;
            m_OnDestroyGameObject = onDestroyGameObject;
            this.hitTypeList = hitTypeList;
            this.Attacker = Attacker;
            DirectAttackPhy = DamagePhy;
            DirectAttackCrit = DamageCrit;
            this.Radius = Radius;
            this.StaggerRatioMin = StaggerRatioMin;
            this.StaggerRatioMax = StaggerRatioMax;
            RemoveSource = AttackType;
            m_findRemoveValue = findRemoveDelay;
            m_Splash = splash;
            OnSplash = onSplash;
            this.m_Duration = duration;
        }

        /// <summary>
        /// Hands this object to the optional callback supplied at construction, and does nothing
        /// when none was given.
        /// </summary>
        protected override void OnDestroyGameObject()
        {
            if (m_OnDestroyGameObject != null)
            {
                m_OnDestroyGameObject(this);
            }
        }

        /// <summary>
        /// All three timers count down in Time.deltaTime seconds and keep going below zero. If
        /// several expire in the same frame, the splash fires first, then the scan, then
        /// LogicUpdate. Once m_Duration is at or below zero, LogicUpdate is called on every later
        /// frame.
        /// </summary>
        protected override void PublicUpdate()
        {
            m_Duration -= Time.deltaTime;
            m_Splash -= Time.deltaTime;
            m_findRemoveValue -= Time.deltaTime;

            if (m_Splash <= 0.0f)
            {
                if (!m_bSplashed)
                {
                    if (OnSplash != null)
                        OnSplash(gameObject.transform.position);
                    m_bSplashed = true;
                }
            }
            if (m_findRemoveValue <= 0.0f)
            {
                if (!m_bFindRemove)
                {
                    FindRemovalTarget();
                    m_bFindRemove = true;
                }
            }
            if (m_Duration <= 0.0f)
            {
                LogicUpdate();
            }
        }

        protected virtual void LogicUpdate()
        {
            Remove();
        }

        /// <summary>
        /// When hitTypeList holds type 49, that type is removed from the list and searched on its
        /// own against a fixed set of flags. The remaining types are then searched against a single
        /// flag, so the second query never includes type 49.
        /// </summary>
        protected virtual void FindRemovalTarget()
        {
            m_ActorPositionX = gameObject.transform.position.x;
            if (hitTypeList.Contains(49))
            {
                bool bContains_ActorFront = hitTypeList.Remove(49);
                List<ICollision> list_actor = InteractiveManager.IsCollidedWithGroup(this,
                    new int[] { 536872960, 536877824, 537920512, 537920768, 537921024, 537919744 },
                    new int[] { 49 });
            }
            List<ICollision> list = InteractiveManager.IsCollidedWithGroup(this, new int[] { 1073741824 }, hitTypeList.ToArray());
        }

        public void Remove()
        {
            deathFlag = true;
        }

        public override bool DeathFlag()
        {
            return deathFlag;
        }

        public override void OnActivate()
        {
            base.OnActivate();
        }

        public override void OnDeactivate()
        {
            base.OnDeactivate();
        }

        /// <summary>
        /// A collision echo ends the attack at once, without waiting for m_Duration.
        /// </summary>
        public override void OnEchoColldedOpponent()
        {
            Remove();
        }

        public override int GetDamageBelongID()
        {
            // If the attack was built with a null Attacker, which GetAttackData allows, this falls
            // back to the base ID.
            return (Attacker != null) ? Attacker.GetID() : base.GetDamageBelongID();
        }

        public override IEntity GetAttacker()
        {
            return Attacker;
        }

        public override int GetEchoDist()
        {
            return (int)Radius;
        }

        public override int GetSweepDist()
        {
            return (int)Radius;
        }

        /// <summary>
        /// Distance is measured on the x and z plane only. With Radius 4 and the opponent 1 away,
        /// attenuation is 0.75. With DirectAttackPhy 100 and DirectAttackCrit 20, damage is 80 *
        /// 0.75 + 20 = 80. Anything past Radius clamps to attenuation 0 and takes the edge damage
        /// of 20.
        /// </summary>
        public virtual AttackData GetAttackData(ICollision oppo)
        {
            Vector3 opponentPos = oppo.GetPosition();
            float distX = opponentPos.x - gameObject.transform.position.x;
            float distZ = opponentPos.z - gameObject.transform.position.z;
            float dist = Mathf.Sqrt(distX * distX + distZ * distZ);
            float attenuation = 1f - dist / Radius;

            attenuation = (attenuation < 0) ? 0 : attenuation;

            float AttackPhy = (DirectAttackPhy - this.DirectAttackCrit) * attenuation + this.DirectAttackCrit;

            // The checks run in priority order: in battle wins over the left check, which wins
            // over the right. If none is true, or there is no attacker, the source stays None.
            AttackData.AttackSource attackSrc = AttackData.AttackSource.None;
            if (Attacker != null)
            {
                if (Attacker.CheckIfInBattle())
                {
                    attackSrc = AttackData.AttackSource.WeaponHit;
                }
                else if (Attacker.CheckIfByleft())
                {
                    attackSrc = AttackData.AttackSource.LeftHit;
                }
                else if (Attacker.CheckIfByRight())
                {
                    attackSrc = AttackData.AttackSource.RightHit;
                }
            }
            // With StaggerRatioMin 0.2 and StaggerRatioMax 1, attenuation 0.75 gives a stagger of
            // 1 - 0.8 * 0.75 = 0.4. pushDir is the angle from the scan-time x and the current z to
            // the opponent, so m_ActorPositionX must already be set by FindRemovalTarget.
            AttackData attackData = new AttackData(GetAttacker(),
                physDamage: AttackPhy,
                IsDirHorLeft: (((oppo.GetPosition().x - gameObject.transform.position.x) < 0) ? true : false),
                showHit: true,
                stagger: (StaggerRatioMax + (StaggerRatioMin - StaggerRatioMax) * attenuation),
                pushDir: Mathf.Atan2(opponentPos.z - gameObject.transform.position.z, opponentPos.x - m_ActorPositionX),
                feature: AttackData.AttackFeature.RockBreaking,
                type: RemoveSource,
                src: attackSrc,
                range: AttackData.AttackRange.NearSp3,
                mode: AttackData.AttackMode.Blocky,
                level: AttackData.AttackLevel.Normal);
            // Callers receive the result of ComputeAttackDataOnTakeDamage, not the raw data built
            // above.
            return DataLogicV2.ComputeAttackDataOnTakeDamage(attackData);
        }

        /// <summary>
        /// Reads return the local GotAttackCount. Writes go to the attacker when it implements
        /// IMindRober and leave GotAttackCount as it was.
        /// </summary>
        public int GetMindRobCount() => GetMindSourceID();

        public void SetMindRobCount(int count) => SetMindSourceID(count);

        public int GetMindSourceID()
        {
            return GotAttackCount;
        }

        public void SetMindSourceID(int sourceId)
        {
            IMindRober iMb = this.Attacker as IMindRober;
            if ((Attacker != null) && (iMb != null))
            {
                iMb.SetMindSourceID(sourceId);
            }
        }

        /// <summary>
        /// Each of these forwards to the named method just below.
        /// </summary>
        public bool __na37473f76d4814e67eb34285(ICollision opponent) => ifRight(opponent);
        public float __n43f49fdc2a29a7892a8ecf82() => GetRatio();
        public float __ncbc2e44043c8b5adad4fc1a9() => GetAttackDamage();
        public int __n0bccb20c1e6954898629a4af() => GetEnergyRecoveryValue();

        /// <summary>
        /// True when the opponent lies left of the explosion on x, the same test GetAttackData uses
        /// for IsDirHorLeft. Equal x gives false.
        /// </summary>
        public bool ifRight(ICollision opponent)
        {
            Vector3 opponentPos = opponent.GetPosition();
            return ((opponentPos.x - gameObject.transform.position.x) < 0) ? true : false;
        }

        /// <summary>
        /// Fixed values for this class: the ratio is 0 and the crit damage is 1.
        /// </summary>
        public float GetRatio()
        {
            return 0;
        }

        public float GetAttackDamage()
        {
            return Resistance;
        }

        public float GetCritDamage()
        {
            return 1;
        }

        public float GetRemoveRatio()
        {
            return this.Splinter;
        }

        public float GetStareRatio()
        {
            return this.StareRatio;
        }

        /// <summary>
        /// Fixed at 0 for this class.
        /// </summary>
        public int GetEnergyRecoveryValue()
        {
            return 0;
        }
    }
}
