/*
 * Sets up an NPC_20 variant that keeps NPC_20's clips and state machine but uses stats from
 * NPC_210_Data and its own health literal.
 */
using System.Collections.Generic;
using UnityEngine;
using QuavaVan;
using QuavaVan.MoleExceptions;

namespace QuavaVan
{
    public class NPC_210 : NPC_20
    {
        /// <summary>
        /// No base call is named, so NPC_20's protected parameterless constructor runs, which does
        /// no setup; all of it happens in this body.
        /// </summary>
        public NPC_210(GameObject gameObject, int id, int type, bool is_ComeOut, int dropGroup, List<int> extra_drop_ids, List<int> pvp_extra_drop_ids, List<int> hcoop_extra_drop_ids, List<int> uncondition_drop_ids, List<int> element_drop_ids, bool can_entity_change, bool can_show_hp, int npcId)
        {
            int level = MonoBasicLevel.levelManager.getLevelIndex();

            // Constants
            RUN_NAME = "NPC_20Run";
            HIT_NAME = "NPC_20Hit";
            ATTACK_NAME = "NPC_20Attack";

            // Same split as NPC_20: Die_3 for 10% of draws, Die_2 and Die_1 for 45% each.
            float random = Random.value;
            if (random < 0.1f)
                DIE_NAME = "NPC_20Die_3";
            else if (random < 0.55f)
                DIE_NAME = "NPC_20Die_2";
            else
                DIE_NAME = "NPC_20Die_1";

            BORN_NAME = "NPC_20Born";

            MAX_DIZZY_VALUE = 60;
            dizzyMax = NPC_210_Data.getDizzyMax(level);
            dizzyDecreasePace = 100;
            // Both speeds vary with the level, so the run clip rate walk / maxRunSpeed does too.
            maxRunSpeed = NPC_210_Data.getMaxRunSpeed(level);
            walk = NPC_210_Data.getWalkSpeed(level);
            ability_Radius = 120f;
            MAX_BEATBACK_SPEED = 1f;
            BEATBACK_SPEED_DECREASE_PACE = 866f;
            maxHp = NPC_210_Data.getMaxHp(level);
            entityFor10PercentDamnageValue = 0.11f;
            xRange = 60f;
            zRange = 50f;
            maxStraightRange = 100f;
            maintainTime_max = 0.8f;
            stopTime_max = 800f;
            attack_cooldown_timer_set = NPC_210_Data.getAttackSpeed(level);
            attackPower = NPC_210_Data.getAttackPower(level);

            // MAX_HEALTH is not assigned here; only this literal goes to _init2, which passes it
            // to _init.
            _init2(
                gameObject, // GameObject gameObject,
                805311488, // int new_MAX_HEALTH,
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

            // NPC_20's _onEnable: a spawn without push starts in the born state, a pushed one
            // starts running.
            _onEnable(is_ComeOut);
        }
    }
}
