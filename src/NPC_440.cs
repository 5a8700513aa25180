/*
 * Builds the knife-throwing enemy and tracks its skill through three flags that its clip events
 * flip. PlaceWeapon and DoHeavyHit raise weaponPlaced and casting. The two Poof methods toggle
 * hidden, and EndCastSkill clears the first two flags. The public constructor passes a fixed type
 * number to the protected one, which subclasses call with their own. That constructor reads the
 * level, fills the base stats, initializes the entity, binds the script and sets the facing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The knife thrower. Its clips' events (MonoNPC440Script) place the knife, vanish and reappear
    /// in a puff, strike hard and end the skill; its knives read the poison and strength-drain
    /// ratios from it.
    /// </summary>
    public class NPC_440 : BaseNPCG
    {
        protected bool weaponPlaced;
        protected bool hidden;
        protected bool casting;
        // What a knife's hit adds: mortal strike build-up, poison stacking and decay, strength drain.
        protected float mortalStrikeAccumRatio = 0.1f;
        protected float poisonDecayRate = 0.1f;
        protected float poisonStackRatio = 0.1f;
        protected float strengthDrainRatio = 0.05f;

        /// <summary>
        /// The only difference from the protected constructor is the type number. NPC_450 calls the
        /// protected constructor directly with its own type.
        /// </summary>
        public NPC_440(GameObject prefab, int x, int y, bool isFacingLeft, int instanceId, List<int> toKillSelectors, List<int> toKillParams, List<int> predefinedSkills, List<int> customPosX, List<int> customPosY, bool hpBar, bool customBuff, int extraSetting)
            : this(805318400, prefab, x, y, isFacingLeft, instanceId, toKillSelectors, toKillParams, predefinedSkills, customPosX, customPosY, hpBar, customBuff, extraSetting)
        {
        }

        protected NPC_440(int npcType, GameObject prefab, int x, int y, bool isFacingLeft, int instanceId, List<int> toKillSelectors, List<int> toKillParams, List<int> predefinedSkills, List<int> customPosX, List<int> customPosY, bool hpBar, bool customBuff, int extraSetting)
        {
            // Hit points come from the shared NPCData.MonsterHp table indexed by the level GUID.
            // Attack damage and step distance come from NPC_440_Data.
            int level = MonoBasicLevel.levelManager.GetLevelGUID();
            obb = NPCData.MonsterHp[level];
            obm = NPC_440_Data.GetAttackDamage(level);
            obh = NPC_440_Data.GetStepDistance(level);
            InitializeNPCG(prefab, npcType, x, y, instanceId, toKillSelectors, toKillParams, predefinedSkills, customPosX, customPosY, hpBar, customBuff, extraSetting);
            // InitState hands this instance to the prefab's MonoNPC440Script, so clip events can
            // reach the methods below.
            m_entity.GetComponent<MonoNPC440Script>().InitState(this);
            __naf6e7a8f6997348343d9e0e7(isFacingLeft);
        }

        public void PlaceWeapon()
        {
            weaponPlaced = true;
        }

        public void Poof_Disappear()
        {
            hidden = true;
        }

        public void Poof_Appear()
        {
            hidden = false;
        }

        public void DoHeavyHit()
        {
            casting = true;
        }

        /// <summary>
        /// hidden is left unchanged here. A Poof_Disappear without a matching Poof_Appear keeps the
        /// enemy hidden after the skill ends.
        /// </summary>
        public void EndCastSkill()
        {
            casting = false;
            weaponPlaced = false;
        }

        /// <summary>
        /// These getters only return the fields, so a knife reads the default ratios unless a
        /// subclass assigns new ones.
        /// </summary>
        public float GetMortalStrikeAccumRatio() => mortalStrikeAccumRatio;

        public float GetPoisonDecayRate() => poisonDecayRate;

        public float GetPoisonStackRatio() => poisonStackRatio;

        public float GetSingleStrengthDrainRatio() => strengthDrainRatio;
    }
}
