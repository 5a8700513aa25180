using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The gunner: NPC_20's run, hit, attack and die behaviour with NPC_40's clips and tables. Its
    /// weapon's base damage counts toward the level's bullet attack sum.
    /// </summary>
    public class NPC_40 : NPC_20
    {
        public NPC_40(GameObject gameObject, int id, int type, bool is_ComeOut, int dropGroup, List<int> extra_drop_ids, List<int> pvp_extra_drop_ids, List<int> hcoop_extra_drop_ids, List<int> uncondition_drop_ids, List<int> element_drop_ids, bool can_entity_change, bool can_show_hp, int npcId) : base()
        {
            int level = MonoBasicLevel.levelManager.getLevelIndex();

            MAX_HEALTH = 805307648;
            RUN_NAME = "NPC_40Run";
            HIT_NAME = "NPC_40Hit";
            ATTACK_NAME = "NPC_40Attack";
            // The die clip is rolled once: 10% Die_3, 45% Die_2, 45% Die_1.
            float random = Random.value;
            if (random < 0.1f)
                DIE_NAME = "NPC_40Die_3";
            else if (random < 0.55f)
                DIE_NAME = "NPC_40Die_2";
            else
                DIE_NAME = "NPC_40Die_1";
            BORN_NAME = "NPC_40Born";

            MAX_DIZZY_VALUE = 60;
            dizzyMax = NPC_40_Data.getDizzyMax(level);
            dizzyDecreasePace = 100;
            maxRunSpeed = NPC_40_Data.getMaxRunSpeed(level);
            walk = NPC_40_Data.getWalkSpeed(level);
            ability_Radius = 120f;
            MAX_BEATBACK_SPEED = 1f;
            BEATBACK_SPEED_DECREASE_PACE = 866f;
            maxHp = NPC_40_Data.getMaxHp(level);
            entityFor10PercentDamnageValue = 0.11f;
            xRange = 90f;
            zRange = 45f;
            maxStraightRange = 100f;
            maintainTime_max = 0.8f;
            stopTime_max = 800f;
            attack_cooldown_timer_set = NPC_40_Data.getAttackSpeed(level);
            attackPower = NPC_40_Data.getAttackPower(level);

            _init2(gameObject, 805307648, id, type, dropGroup, extra_drop_ids, pvp_extra_drop_ids, hcoop_extra_drop_ids, uncondition_drop_ids, element_drop_ids, can_entity_change, can_show_hp, npcId);
            _onEnable(is_ComeOut);
        }

        /// <summary>For subclasses, which set their own values and then call _init2.</summary>
        protected NPC_40()
        {
        }
    }
}
