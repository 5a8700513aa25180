/*
 * Sets up an NPC_50 variant that uses NPC_50 clips with a random death clip, fixed speeds and
 * ranges, per-level stats from NPC_230_Data and buff settings, then calls _init2 and _onEnable.
 */
using System.Collections.Generic;
using UnityEngine;
using QuavaVan;
using QuavaVan.MoleExceptions;

namespace QuavaVan
{
    public class NPC_230 : NPC_50
    {
        /// <summary>
        /// NPC_50's parameterless constructor runs before this body.
        /// </summary>
        public NPC_230(GameObject gameObject, int id, int type, bool is_ComeOut, int dropGroup, List<int> extra_drop_ids, List<int> pvp_extra_drop_ids, List<int> hcoop_extra_drop_ids, List<int> uncondition_drop_ids, List<int> element_drop_ids, bool can_entity_change, bool can_show_hp, int npcId)
        {
            int level = MonoBasicLevel.levelManager.getLevelIndex();

            // Constants
            RUN_NAME = "NPC_50Run";
            HIT_NAME = "NPC_50Hit";
            ATTACK_NAME = "NPC_50Attack";

            float random = Random.value;

            // Die_3 below 0.1, Die_2 below 0.55, otherwise Die_1.
            if (random < 0.1f)
                DIE_NAME = "NPC_50Die_3";
            else if (random < 0.55f)
                DIE_NAME = "NPC_50Die_2";
            else
                DIE_NAME = "NPC_50Die_1";

            BORN_NAME = "NPC_50Born";

            MAX_DIZZY_VALUE = 60;
            dizzyMax = NPC_230_Data.getDizzyMax(level);
            dizzyDecreasePace = 100;
            maxRunSpeed = 100f;
            // Here walk (132) exceeds maxRunSpeed (100), while the other types here set the two
            // equal or load both from data.
            walk = 132f;
            ability_Radius = 120f;
            MAX_BEATBACK_SPEED = 1f;
            BEATBACK_SPEED_DECREASE_PACE = 866f;
            maxHp = NPC_230_Data.getMaxHp(level);
            // 10000 here, against 0.11 for the other melee types in these files.
            entityFor10PercentDamnageValue = 10000f;
            xRange = 55f;
            zRange = 45f;
            maxStraightRange = 65f;
            maintainTime_max = 0.8f;
            stopTime_max = 800f;
            attack_cooldown_timer_set = NPC_230_Data.getAttackSpeed(level);
            // The three buff values are set before _init2, like the other stats.
            _buffateMulti = 0.4f;
            _buffateTime = 15f;
            _buffateRadius = 200f;
            attackPower = NPC_230_Data.getAttackPower(level);

            // MAX_HEALTH is not assigned here; only this literal reaches _init2.
            _init2(
                gameObject, // GameObject gameObject,
                805312000, // int new_MAX_HEALTH,
                id, // int id,
                type, // int type,
                dropGroup, // int dropGroup,
                extra_drop_ids, // List<int> extra_drop_ids,
                pvp_extra_drop_ids, // List<int> pvp_extra_drop_ids,
                hcoop_extra_drop_ids, // List<int> hcoop_extra_drop_ids,
                uncondition_drop_ids, // List<int> uncondition_drop_ids,
                element_drop_ids, // List<int> element_drop_ids,
                can_entity_change, // bool can_entity_change,
                can_show_hp, // bool can_show_hp,
                npcId // int npcId
            );

            _onEnable(is_ComeOut);
        }
    }
}
