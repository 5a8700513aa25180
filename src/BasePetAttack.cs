/*
 * Builds a pet-owned attack on top of BaseExplosion, configured either by plain damage numbers or
 * by a prepared AttackData template plus an AttackShapeData. The template constructor takes damage
 * and stagger from the template and, for a Range shape, derives the edge damage and edge stagger
 * from the shape's far ratios. FindRemovalTarget queries InteractiveManager for entities in the
 * camp opposing the pet's owner, using the query that matches the shape, and hands whatever it
 * finds to the pet. GetAttackData starts from the template, applies shape-specific falloff and
 * direction, and runs DataLogicV2 last.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class BasePetAttack : BaseExplosion
    {
        /// <summary>
        /// The pet that owns this attack. It is reported as both attacker and damage owner, and it
        /// receives the scan results.
        /// </summary>
        protected BasePet m_assistant;
        /// <summary>
        /// Template that GetAttackData starts from. The constructor also reads its damage and
        /// stagger.
        /// </summary>
        protected AttackData m_attackData;
        protected int m_energyRecoveryValue;

        public readonly AttackShapeData m_attackShapeData;

        public float Angle = 0f;
        /// <summary>
        /// Forwards every argument to BaseExplosion. Note that the stagger arguments come in
        /// Max-then-Min order here.
        /// </summary>
        public BasePetAttack(
            GameObject prefab,
            int level,
            Vector3 pos,
            BasicPlayer IDOwner,
            BasePlayerState Player,
            List<int> hitTypeList,
            float DamagePhy,
            float DamageCrit,
            float Radius,
            float DamageRatio,
            float StaggerRatioMax,
            float StaggerRatioMin,
            float energyRecoveryRatioOnAttack,
            float energyRecoveryRatioOnBeHit,
            float splash,
            float duration,
            AttackData.AttackType AttackType,
            Action<Vector3> onSplash,
            Action<BaseExplosion> onDestroyGameObject
            )
            : base(prefab, level, pos, IDOwner, Player, hitTypeList, DamagePhy, DamageCrit,
                Radius, DamageRatio, StaggerRatioMax, StaggerRatioMin, energyRecoveryRatioOnAttack, energyRecoveryRatioOnBeHit, splash, duration, AttackType,
                onSplash, onDestroyGameObject)
        { }



        /// <summary>
        /// Sets up the object through InitStatic with its own numeric argument and clears m_Player
        /// and MineSource, so the pet rather than a player stands as owner. remainTime goes to
        /// DieTime and energyRecoveryValue goes to EnergyRecoveryRatioOnAttack.
        /// </summary>
        public BasePetAttack(
            GameObject go,
            int level,
            Vector3 pos,
            BasePet m_assistant,
            AttackShapeData m_attackShapeData,
            List<int> hitTypeList,
            AttackData m_attackData,
            float energyRecoveryValue,
            float remainTime,
            float splash,
            float duration,
            Action<Vector3> onSplash,
            Action<BaseExplosion> onCoollisionRelease)
        {
            InitStatic(go, 536884224, pos.x, pos.z, level, false, false);
            gameObject.transform.position = new Vector3(pos.x, (pos.z * LevelConstants.SCALE_Y), pos.z);
            deathFlag = false;
            m_Player = null;
            MineSource = null;
            OnCoollisionRelease = onCoollisionRelease;
            this.hitTypeList = hitTypeList;
            this.m_assistant = m_assistant;
            this.EnergyRecoveryRatioOnAttack = energyRecoveryValue;
            this.DieTime = remainTime;
            this.m_Duration = duration;
            this.OnSplash = onSplash;
            this.m_Splash = splash;
            this.m_attackShapeData = m_attackShapeData;
            this.m_attackData = m_attackData;
            // AttackPhy is the centre damage for every shape; only Range derives a separate edge
            // value below.
            AttackPhy = this.m_attackData.GetDamage();

            switch (m_attackShapeData.GetShapeType())
            {
            case AttackShapeData.ShapeType.Range:
                {
                    Radius = (m_attackShapeData as AttackShape_Range).range;
                    // Example: template damage 100 and stagger 0.5, with farDamageRatio 0.3 and
                    // farStaggerRatio 2, give damage 100 at the centre and 30 at the edge, and
                    // stagger 0.5 at the centre and 1.0 at the edge.
                    StaggerRatioMin = this.m_attackData.GetStaggerRatio();
                    StaggerRatioMax = this.m_attackData.GetStaggerRatio() * (m_attackShapeData as AttackShape_Range).farStaggerRatio;
                    AttackCrit = this.m_attackData.GetDamage() * (m_attackShapeData as AttackShape_Range).farDamageRatio;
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
                    // Any fractional part of angleRange is dropped. GetAttackData does not read
                    // Radius for Bar.
                    Radius = (int)(m_attackShapeData as AttackShape_Bar).angleRange;
                    break;
                }
            }
        }

        /// <summary>
        /// Damage is credited to the pet's ID.
        /// </summary>
        public override int GetDamageBelongID()
        {
            return m_assistant.GetID();
        }

        public override IEntity GetAttacker()
        {
            return m_assistant;
        }

        /// <summary>
        /// Distance is measured on x and z only, and only the Range case uses it. Fan, Curve and
        /// Bar keep the template's damage and stagger and change only the direction.
        /// </summary>
        public override AttackData GetAttackData(ICollision oppo)
        {
            Vector3 opponentPos = oppo.GetPosition();
            float distX = opponentPos.x - gameObject.transform.position.x;
            float distZ = opponentPos.z - gameObject.transform.position.z;
            float dist = Mathf.Sqrt(distX * distX + distZ * distZ);

            // Each call starts from a new AttackData built from the template.
            AttackData attackData = new AttackData(m_attackData);

            switch (m_attackShapeData.GetShapeType())
            {
            case QuavaVan.AttackShapeData.ShapeType.Range:
                {
                    // Continuing the constructor example with Radius 4 and a distance of 2:
                    // attenuation is 0.5, damage is (100 - 30) * 0.5 + 30 = 65, and stagger is 1.0
                    // + (0.5 - 1.0) * 0.5 = 0.75.
                    float attenuation = 1f - dist / Radius;
                    attenuation = (attenuation < 0) ? 0 : attenuation;

                    float damage = (AttackPhy - AttackCrit) * attenuation + AttackCrit;

                    attackData.SetDirection(((oppo.GetPosition().x - gameObject.transform.position.x) < 0) ? true : false);
                    attackData.SetDamage(damage);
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
                    attackData.SetDirection(Mathf.Atan2(0, opponentPos.x - m_ActorPositionX));
                    break;
                }
            default:
                break;
            }
            // DataLogicV2 runs after the shape edits here, the reverse of BaseNPCAttack, so it
            // sees the falloff values.
            return DataLogicV2.ComputeAttackDataOnTakeDamage(attackData);
        }

        /// <summary>
        /// Records the scan-time x used by GetAttackData, then targets the camp opposing the
        /// BasicPlayer returned by the pet's GetAttacker.
        /// </summary>
        protected override void FindRemovalTarget()
        {
            m_ActorPositionX = gameObject.transform.position.x;

            BasicPlayer owner = m_assistant.GetAttacker() as BasicPlayer;
            List<ICollision> list = new List<ICollision>();

            // Shape dimensions are passed the same way as in BaseNPCAttack.NativeFindCollider. A
            // shape type not listed leaves the list empty.
            switch (m_attackShapeData.GetShapeType())
            {
            case AttackShapeData.ShapeType.Range:
                {
                    list = InteractiveManager.IsCollidedWithGroup(this,
                        EntityData.GetOpponentCamp(owner.GetActorCamp()),
                        hitTypeList.ToArray());
                    break;
                }
            case AttackShapeData.ShapeType.Fan:
                {
                    AttackShape_Fan shape = m_attackShapeData as AttackShape_Fan;
                    list = InteractiveManager.IsCollidedWithGroupInArea(this,
                        shape.range,
                        shape.angleRange,
                        shape.depth,
                        EntityData.GetOpponentCamp(owner.GetActorCamp()),
                        hitTypeList.ToArray());
                    break;
                }
            case AttackShapeData.ShapeType.Curve:
                {
                    AttackShape_Curve shape = m_attackShapeData as AttackShape_Curve;
                    list = InteractiveManager.IsCollidedWithGroupInCurve(this,
                        shape.height,
                        shape.length,
                        shape.depth,
                        EntityData.GetOpponentCamp(owner.GetActorCamp()),
                        hitTypeList.ToArray());
                    break;
                }
            case AttackShapeData.ShapeType.Bar:
                {
                    AttackShape_Bar shape = m_attackShapeData as AttackShape_Bar;
                    list = InteractiveManager.IsCollidedWithGroupInArea(this,
                        shape.length,
                        shape.depth,
                        EntityData.GetOpponentCamp(owner.GetActorCamp()),
                        hitTypeList.ToArray());
                    break;
                }
            default:
                break;
            }

            // The list is delivered to the pet together with this attack, whether or not it is
            // empty.
            if (m_assistant != null)
            {
                m_assistant.OnEchoColldedOpponent(list, this);
            }
        }

        /// <summary>
        /// Range follows the sign of the x scale. Fan, Curve and Bar use the facing stored in the
        /// shape.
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

        /// <summary>
        /// Reports m_energyRecoveryValue as the echo distance instead of a radius.
        /// </summary>
        public override int GetEchoDist()
        {
            return m_energyRecoveryValue;
        }
    }
}
