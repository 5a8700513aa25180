/*
 * Sets up an NPC_01 variant that reuses NPC_01's clips and picks one of three death clips at
 * random. It uses fixed speeds and ranges plus per-level stats from NPC_190_Data, then passes
 * control to the inherited _init2 and _onEnable.
 */
using System.Collections.Generic;
using UnityEngine;
using QuavaVan;
using QuavaVan.MoleExceptions;

namespace QuavaVan
{
    public class NPC_190 : NPC_01
    {
        /// <summary>
        /// No base constructor is named, so NPC_01's parameterless constructor runs before this
        /// body.
        /// </summary>
        public NPC_190(GameObject gameObject, int id, int type, bool is_ComeOut, int dropGroup, List<int> extra_drop_ids, List<int> pvp_extra_drop_ids, List<int> hcoop_extra_drop_ids, List<int> uncondition_drop_ids, List<int> element_drop_ids, bool can_entity_change, bool can_show_hp, int npcId)
        {
            int level = MonoBasicLevel.levelManager.getLevelIndex();

            // Constants
            RUN_NAME = "NPC_01Run";
            HIT_NAME = "NPC_01Hit";
            ATTACK_NAME = "NPC_01Attack";

            // One draw chooses the death clip: below 0.1 gives Die_3 (10%), below 0.55 Die_2
            // (45%), otherwise Die_1 (45%). A draw of 0.3 picks Die_2.
            float random = Random.value;
            if (random < 0.1f)
                DIE_NAME = "NPC_01Die_3";
            else if (random < 0.55f)
                DIE_NAME = "NPC_01Die_2";
            else
                DIE_NAME = "NPC_01Die_1";

            BORN_NAME = "NPC_01Born";

            MAX_DIZZY_VALUE = 60;
            dizzyMax = NPC_190_Data.getDizzyMax(level);
            dizzyDecreasePace = 100;
            maxRunSpeed = 66f;
            walk = 66f;
            ability_Radius = 120f;
            MAX_BEATBACK_SPEED = 1f;
            BEATBACK_SPEED_DECREASE_PACE = 866f;
            maxHp = NPC_190_Data.getMaxHp(level);
            entityFor10PercentDamnageValue = 0.11f;
            xRange = 90f;
            zRange = 45f;
            maxStraightRange = 100f;
            maintainTime_max = 0.8f;
            stopTime_max = 800f;
            attack_cooldown_timer_set = NPC_190_Data.getAttackSpeed(level);
            attackPower = NPC_190_Data.getAttackPower(level);

            // MAX_HEALTH is not assigned in this constructor; only this literal goes to _init2.
            _init2(
                gameObject, // GameObject gameObject,
                805310976, // int new_MAX_HEALTH,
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

            // _onEnable runs last, after the names and stats above are in place.
            _onEnable(is_ComeOut);
        }
    }
}
