/*
 * A running-mode barrier built on BaseContainer with no items and no sound path. On each tick,
 * when the active player comes within its attack range on the X/Z plane, it passes the table money
 * and an attack to the player. It then plays its explosion, destroys itself, adds one to the
 * level's destroy count and plays a one-shot sound.
 */
using System.Collections.Generic;
using UnityEngine;
namespace QuavaVan
{
    public class Run_Barrier_01 : BaseContainer
    {
        private const int RUN_BARRIER01_ID = 269549824;
        public Run_Barrier_01(UnityEngine.Transform src, int x, int y, int z) : base(src, Run_Barrier_01.RUN_BARRIER01_ID, x, y, new List<int>(), z, false)
        {
        }

        public override string GetSoundPath()
        {
            return string.Empty;
        }

        public override void OnTick()
        {
            // The container's own tick runs first, before the player check.
            base.OnTick();
            var character = MonoBasicLevel.levelManager.GetPlayer();
            if (character != null)
            {
                if (character.IsActive())
                {
                    Vector3 characterPos = character.GetPosition();
                    // The distance to the player is measured on the X/Z plane and compared against
                    // the StaticObjectData attack range for this type.
                    float range = Vector2.Distance(new Vector2(characterPos.x, characterPos.z), new Vector2(m_transform.position.x, m_transform.position.z));
                    if (range < StaticObjectData.GetAttackRange(m_id))
                    {
                        // Money and attack values are looked up by the player's id, not by this
                        // object's type id.
                        int playerId = character.GetPlayerID();
                        character.SetMoney(StaticObjectData.GetItemMoney(playerId));
                        // The facing flag and the angle follow the player's facing: the angle is π
                        // when the player faces left and 0 when the player faces right.
                        character.BeAttacked(this, new AttackData(null, StaticObjectData.GetItemAtt(playerId), !character.IsFaceRight(), true, 0.01f, !character.IsFaceRight() ? 3.1415927f : 0f, AttackData.AttackFeature.AF_NONE, AttackData.AttackType.AT_TIER3, AttackData.AttackSource.AS_OTHER, AttackData.AttackRange.AR_NEAR, AttackData.AttackMode.AM_NORMAL, AttackData.AttackLevel.AL_LOW));
                        this.PlayExplodeEffect();
                        this.SelfDestruct();
                        MonoBasicLevel.levelManager.GetLevelStatistics().AddDestroyCount(1);
                        MonoBasicLevel.levelManager.GetAudioManager().PlayOneShotAudioClip("Audio/Sound/Item/ItemExplode", false, true);
                    }
                }
            }
        }
        protected override void PlayExplodeEffect()
        {
            MonoBasicLevel.levelManager.GetParticleManager().pl(m_transform.position, false, 1, 1.0f);
        }
        public override bool IsActive()
        {
            // The barrier is also inactive while parked at Z -10000.
            return base.IsActive() && m_transform.position.z != -10000;
        }

        /// <summary>
        /// This is overridden empty, so the container drops nothing.
        /// </summary>
        protected override void DropItems()
        {
        }
    }
}
