/*
 * Sets up an NPC_10 variant with near and far attacks that reuses NPC_10 clips and picks a random
 * death clip. It takes near-attack ranges and far-attack timing from NPC_200_Data, then calls
 * _init2. After that it applies story-mode overrides, creates two one-shot bow sound sources and
 * replaces the per-state timer table before _onEnable runs.
 */
using System.Collections.Generic;
using UnityEngine;
using QuavaVan;
using QuavaVan.MoleExceptions;

namespace QuavaVan
{
    public class NPC_200 : NPC_10
    {
        /// <summary>
        /// With no base call named, NPC_10's parameterless constructor runs first.
        /// </summary>
        public NPC_200(GameObject gameObject, int id, int type, bool is_ComeOut, int dropGroup, List<int> extra_drop_ids, List<int> pvp_extra_drop_ids, List<int> hcoop_extra_drop_ids, List<int> uncondition_drop_ids, List<int> element_drop_ids, bool can_entity_change, bool can_show_hp, int npcId)
        {
            int level = MonoBasicLevel.levelManager.getLevelIndex();

            // Constants
            MAX_HEALTH = 805311232;
            RUN_NAME = "NPC_10Run";
            HIT_NAME = "NPC_10Hit";
            NEAR_ATTACK_NAME = "NPC_10NearAttack";
            FAR_ATTACK_NAME = "NPC_10FarAttack";
            TAKEARROW_NAME = "NPC_10TakeArrow";

            // The death clip is Die_3 below 0.1, Die_2 below 0.55, otherwise Die_1.
            float random = Random.value;
            if (random < 0.1f)
                DIE_NAME = "NPC_10Die_3";
            else if (random < 0.55f)
                DIE_NAME = "NPC_10Die_2";
            else
                DIE_NAME = "NPC_10Die_1";

            BORN_NAME = "NPC_10Born";

            MAX_DIZZY_VALUE = 60;
            dizzyMax = NPC_200_Data.getDizzyMax(level);
            dizzyDecreasePace = 100;
            maxRunSpeed = 50f;
            walk = 50f;
            ability_Radius = 120f;
            MAX_BEATBACK_SPEED = 1f;
            BEATBACK_SPEED_DECREASE_PACE = 866f;
            maxHp = NPC_200_Data.getMaxHp(level);
            _nearDamageRatio = 0.11f;
            _nearXRange = 90f;
            _nearZRange = 65f;
            _nearStraightRange = 100f;
            _nearMaintainTime = 0.8f;
            _nearStopTime = 800f;
            _nearAttackSpeed = NPC_200_Data.getAttackSpeed(level);
            // These far-attack values are set through the type NPC_10, so they belong to the class
            // and are shared by all its instances; the most recently constructed NPC_200 decides
            // them.
            NPC_10.farAttackSpeed = NPC_200_Data.getFarAttackSpeed(level);
            NPC_10.farAttackDelay = 0.834f;
            NPC_10.farAttackPower = NPC_200_Data.getFarAttackPower(level);
            NPC_10.arrowSpeed = 2000f;
            NPC_10.arrowRange = 550f;
            attackPower = NPC_200_Data.getAttackPower(level);

            _init2(
                gameObject, // GameObject gameObject,
                805311232, // int new_MAX_HEALTH,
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

            // Story mode replaces the attack speeds and far power after _init2, using _uniqueId
            // and attack_cooldown_timer_set, which is not assigned in this constructor.
            if (_isStoryMode())
            {
                _nearAttackSpeed = attack_cooldown_timer_set;
                NPC_10.farAttackSpeed = UniqueNPCData.farAttackSpeeds[_uniqueId];
                NPC_10.farAttackPower = UniqueNPCData.getFarAttackPower(_uniqueId);
            }

            // Each sound prefab is instantiated and its AudioSource added to _asList with looping
            // off: the draw sound first, then the shot.
            AudioSource component = (UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().loadAsset("Audio/Sound/NPC/BowDraw")) as GameObject).GetComponent<AudioSource>();

            component.loop = false;
            _asList.Add(component);
            AudioSource component2 = (UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().loadAsset("Audio/Sound/NPC/ArrowShot")) as GameObject).GetComponent<AudioSource>();
            component2.loop = false;
            _asList.Add(component2);
            // Six timer slots indexed by state, with slot 5 set to 1.916 after the array is built;
            // the table is in place before _onEnable runs.
            _stateMaintainTimerMax = new float[] { 0.6f, 0f, 0f, 3.4f, 0f, 0f };
            _stateMaintainTimerMax[5] = 1.916f;
            _onEnable(is_ComeOut);
        }
    }
}
