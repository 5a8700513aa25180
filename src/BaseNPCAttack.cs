/*
 * Extends the NPC explosion so its hit area can follow an AttackShapeData instead of only a
 * radius. The shape-aware constructor fills the same timing and damage settings, then takes Radius
 * from a Range or Bar shape. When the scan delay expires, FindRemovalTarget proceeds only if the
 * attacker has a combat target, and NativeFindCollider picks the InteractiveManager query that
 * matches the shape. GetAttackData builds a base AttackData and runs it through DataLogicV2. It
 * then adjusts the direction, and for Range also the damage and stagger, according to the shape
 * type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class BaseNPCAttack : BaseExplosionForNPC
    {
        /// <summary>
        /// The chosen shape. Its type selects the query in NativeFindCollider, the facing in
        /// IsRightFaced and the adjustments in GetAttackData.
        /// </summary>
        public readonly AttackShapeData m_attackShapeData;

        protected int m_energyRecoveryValue;
        /// <summary>
        /// Passes every argument through to BaseExplosionForNPC unchanged.
        /// </summary>
        public BaseNPCAttack(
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
                : base(prefab, level, pos, Attacker, hitTypeList, DamagePhy, DamageCrit, Radius, StaggerRatioMin, StaggerRatioMax, findRemoveDelay, duration, splash, AttackType, onSplash, onDestroyGameObject)
        {
        }

        /// <summary>
        /// Chains to the parameterless base constructor, sets up the game object itself through
        /// InitStatic with a different numeric argument from the base constructor, then fills the
        /// same fields by hand. Its argument list has no radius; the radius comes from the shape
        /// below.
        /// </summary>
        public BaseNPCAttack(
            GameObject bombGO,
            int level,
            Vector3 pos,
            BaseNPC Attacker,
            List<int> hitTypeList,
            AttackShapeData m_attackShapeData,
            float DamagePhy,
            float DamageCrit,
            float StaggerRatioMin,
            float StaggerRatioMax,
            float findRemoveDelay,
            float duration,
            float splash,
            AttackData.AttackType AttackType,
            Action<Vector3> onSplash,
            Action<BaseExplosionForNPC> onDestroyGameObject = null)
        {
            InitStatic(bombGO, 536890624, pos.x, pos.z, level, false, false);
            // As in the base class, the height comes from pos.z * SCALE_Y and pos.y is dropped.
            gameObject.transform.position = new Vector3(pos.x, (pos.z * LevelConstants.SCALE_Y), pos.z);
            deathFlag = false;
            //Callbacks
            m_OnDestroyGameObject = onDestroyGameObject;
            this.hitTypeList = hitTypeList;
            this.m_attackShapeData = m_attackShapeData;
            this.Attacker = Attacker;
            this.DirectAttackPhy = DamagePhy;
            this.DirectAttackCrit = DamageCrit;
            this.StaggerRatioMin = StaggerRatioMin;
            this.StaggerRatioMax = StaggerRatioMax;
            this.RemoveSource = AttackType;
            this.m_findRemoveValue = findRemoveDelay;
            this.m_Splash = splash;
            this.OnSplash = onSplash;
            this.m_Duration = duration;

            // Radius is set only for Range and Bar. Fan and Curve keep the default of 0, and
            // GetAttackData then applies no distance falloff.
            switch (m_attackShapeData.GetShapeType())
            {
            case AttackShapeData.ShapeType.Range:
                {
                    Radius = (m_attackShapeData as AttackShape_Range).range;
                    break;
                }
            case AttackShapeData.ShapeType.Fan:
                {
                    break;
                }
            case AttackShapeData.ShapeType.Curve:
                {
                    break;
                }
            case AttackShapeData.ShapeType.Bar:
                {
                    // Any fractional part of angleRange is dropped, so 2.7 becomes a Radius of 2.
                    Radius = (int)(m_attackShapeData as AttackShape_Bar).angleRange;
                    break;
                }
            }
        }

        /// <summary>
        /// Returns before scanning when there is no attacker or it has no combat target.
        /// PublicUpdate still marks the scan as done, so it is not retried, and m_ActorPositionX
        /// keeps its default of 0 for GetAttackData's push angle.
        /// </summary>
        protected override void FindRemovalTarget()
        {
            if (
                Attacker == null ||
                !Attacker.HasCombatTarget()
                )
            {
                return;
            }
            m_ActorPositionX = gameObject.transform.position.x;
            // As in the base class, type 49 is taken out of the shared list and searched
            // separately, so the second call no longer includes it.
            if (hitTypeList.Contains(49))
            {
                bool bContains_ActorFront = hitTypeList.Remove(49);
                NativeFindCollider(
                    new int[] { 536872960, 536877824, 537920512, 537920768, 537921024, 537919744 },
                    new int[] { 49 });
            }
            NativeFindCollider(new int[] { 1073741824 }, hitTypeList.ToArray());
        }



        /// <summary>
        /// Each shape passes its own dimensions to InteractiveManager. Range uses the object's own
        /// collision, Fan passes range, angle and depth, Curve passes height, length and depth, and
        /// Bar passes length and depth. A shape type not listed here queries nothing.
        /// </summary>
        protected void NativeFindCollider(int[] lstInteractiveFlag, int[] lstInteractiveType)
        {
            switch (m_attackShapeData.GetShapeType())
            {
            case QuavaVan.AttackShapeData.ShapeType.Range:
                {
                    List<ICollision> list = InteractiveManager.IsCollidedWithGroup(this, lstInteractiveFlag, lstInteractiveType);
                    break;
                }
            case QuavaVan.AttackShapeData.ShapeType.Fan:
                {
                    AttackShape_Fan shape = m_attackShapeData as AttackShape_Fan;
                    InteractiveManager.IsCollidedWithGroupInArea(this, shape.range, shape.angleRange, shape.depth, lstInteractiveFlag, lstInteractiveType);
                    break;
                }
            case QuavaVan.AttackShapeData.ShapeType.Curve:
                {
                    AttackShape_Curve shape = m_attackShapeData as AttackShape_Curve;
                    List<ICollision> list = InteractiveManager.IsCollidedWithGroupInCurve(this, shape.height, shape.length, shape.depth, lstInteractiveFlag, lstInteractiveType);
                    break;
                }
            case QuavaVan.AttackShapeData.ShapeType.Bar:
                {
                    AttackShape_Bar shape = m_attackShapeData as AttackShape_Bar;
                    List<ICollision> list = InteractiveManager.IsCollidedWithGroupInArea(this, shape.length, shape.depth, lstInteractiveFlag, lstInteractiveType);
                    break;
                }
            default:
                break;
            }
        }


        /// <summary>
        /// Range faces by the sign of the object's x scale, where zero counts as left. The other
        /// shapes use the facing stored in their shape data.
        /// </summary>
        public override bool IsRightFaced()
        {
            bool showOut = this.gameObject.transform.localScale.x > 0f;
            switch (m_attackShapeData.GetShapeType())
            {
            case AttackShapeData.ShapeType.Range:
                break;
            case AttackShapeData.ShapeType.Fan:
                showOut = (m_attackShapeData as AttackShape_Fan).isRightFaced;
                break;
            case AttackShapeData.ShapeType.Curve:
                showOut = (m_attackShapeData as AttackShape_Curve).isRightFaced;
                break;
            case AttackShapeData.ShapeType.Bar:
                showOut = (m_attackShapeData as AttackShape_Bar).isRightFaced;
                break;
            }
            return showOut;
        }

        public override int GetSweepDist()
        {
            return (int)Radius;
        }

        /// <summary>
        /// Unlike the base version, a Radius of 0 (Fan and Curve) gives attenuation 1, so the
        /// damage is the full DirectAttackPhy, e.g. 100 rather than the edge value.
        /// </summary>
        public override AttackData GetAttackData(ICollision oppo)
        {
            Vector3 opponentPos = oppo.GetPosition();
            float distX = opponentPos.x - gameObject.transform.position.x;
            float distZ = opponentPos.z - gameObject.transform.position.z;
            float dist = Mathf.Sqrt(distX * distX + distZ * distZ);
            float attenuation = (Radius > 0f) ? 1f - dist / Radius : 1f;

            attenuation = (attenuation < 0) ? 0 : attenuation;

            // Every shape type with a radius gets distance-scaled damage here. Only the Range case
            // works the stagger falloff back in.
            float AttackPhy = (DirectAttackPhy - this.DirectAttackCrit) * attenuation + this.DirectAttackCrit;

            // The source is set only when the attacker has a combat target. Otherwise it stays
            // None, even if the attacker is in battle.
            AttackData.AttackSource attackSrc = AttackData.AttackSource.None;
            if (Attacker != null)
            {
                if (Attacker.HasCombatTarget())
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
            }
            // The data is first built with StaggerRatioMin and a push angle of 0 and passed
            // through ComputeAttackDataOnTakeDamage. The shape switch below then edits the
            // returned object, so for Range its damage and stagger are set again after that call.
            AttackData attackData = DataLogicV2.ComputeAttackDataOnTakeDamage(new AttackData(GetAttacker(),
                 physDamage: AttackPhy,
                 IsDirHorLeft: (((oppo.GetPosition().x - gameObject.transform.position.x) < 0) ? true : false),
                 showHit: true,
                 stagger: StaggerRatioMin,
                 pushDir: 0f,
                 feature: AttackData.AttackFeature.RockBreaking,
                 type: RemoveSource,
                 src: attackSrc,
                 range: AttackData.AttackRange.NearSp3,
                 mode: AttackData.AttackMode.Blocky,
                 level: AttackData.AttackLevel.Normal));

            switch (m_attackShapeData.GetShapeType())
            {
            case QuavaVan.AttackShapeData.ShapeType.Range:
                {
                    // Same formula as AttackPhy: with DirectAttackPhy 100, DirectAttackCrit 20 and
                    // attenuation 0.5 it gives 60.
                    float dmgCrit = (this.DirectAttackPhy - this.DirectAttackCrit) * attenuation + this.DirectAttackCrit;
                    // The left-side flag is set first, then the push angle, measured from the
                    // scan-time x and the current z to the opponent.
                    attackData.SetDirection(((oppo.GetPosition().x - gameObject.transform.position.x) < 0) ? true : false);
                    attackData.SetDamage(dmgCrit);
                    attackData.SetStaggerRatio(StaggerRatioMax + (StaggerRatioMin - StaggerRatioMax) * attenuation);
                    attackData.SetDirection(Mathf.Atan2(opponentPos.z - gameObject.transform.position.z, opponentPos.x - m_ActorPositionX));
                    break;
                }
            case QuavaVan.AttackShapeData.ShapeType.Fan:
                {
                    attackData.SetDirection(((oppo.GetPosition().x - gameObject.transform.position.x) < 0) ? true : false);
                    attackData.SetDirection(Mathf.Atan2(opponentPos.z - gameObject.transform.position.z, opponentPos.x - m_ActorPositionX));
                    break;
                }
            case QuavaVan.AttackShapeData.ShapeType.Curve:
                {
                    attackData.SetDirection(
                        ((oppo.GetPosition().x - gameObject.transform.position.x) < 0) ? true : false);
                    attackData.SetDirection(
                        Mathf.Atan2(opponentPos.z - gameObject.transform.position.z, opponentPos.x - m_ActorPositionX));
                    break;
                }
            case QuavaVan.AttackShapeData.ShapeType.Bar:
                {
                    // The zero z term keeps the push level: the angle is 0 when the opponent is at
                    // or right of m_ActorPositionX, and pi when it is left.
                    attackData.SetDirection(Mathf.Atan2(0, opponentPos.x - m_ActorPositionX));
                    break;
                }
            default:
                break;
            }
            return attackData;
        }
    }
}
