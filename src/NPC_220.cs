/*
 * Sets up an NPC_40 variant with a hit-point threshold object and a shield effect. Stats come from
 * NPC_220_Data, BossHpRemain may be replaced by unique data in story mode, and an XPer is built
 * from it before _onEnable. The shield particle object is created last and attached to the mesh at
 * zero scale.
 */
using System.Collections.Generic;
using UnityEngine;
using QuavaVan;
using QuavaVan.MoleExceptions;

namespace QuavaVan
{
    public class NPC_220 : NPC_40
    {
        /// <summary>
        /// NPC_40's parameterless constructor runs before this body.
        /// </summary>
        public NPC_220(GameObject gameObject, int id, int type, bool is_ComeOut, int dropGroup, List<int> extra_drop_ids, List<int> pvp_extra_drop_ids, List<int> hcoop_extra_drop_ids, List<int> uncondition_drop_ids, List<int> element_drop_ids, bool can_entity_change, bool can_show_hp, int npcId) : base()
        {
            int level = MonoBasicLevel.levelManager.getLevelIndex();

            // Constants
            MAX_HEALTH = 805311744;
            RUN_NAME = "NPC_40Run";
            HIT_NAME = "NPC_40Hit";
            ATTACK_NAME = "NPC_40Attack";

            // One draw gives Die_3 for 10%, Die_2 for 45% and Die_1 for 45%.
            float random = Random.value;
            if (random < 0.1f)
                DIE_NAME = "NPC_40Die_3";
            else if (random < 0.55f)
                DIE_NAME = "NPC_40Die_2";
            else
                DIE_NAME = "NPC_40Die_1";

            BORN_NAME = "NPC_40Born";

            MAX_DIZZY_VALUE = 60;
            dizzyMax = NPC_220_Data.getDizzyMax(level);
            dizzyDecreasePace = 100;
            maxRunSpeed = 66f;
            walk = 66f;
            ability_Radius = 120f;
            MAX_BEATBACK_SPEED = 1f;
            BEATBACK_SPEED_DECREASE_PACE = 866f;
            maxHp = NPC_220_Data.getMaxHp(level);
            entityFor10PercentDamnageValue = 0.11f;
            xRange = 90f;
            zRange = 45f;
            maxStraightRange = 100f;
            maintainTime_max = 0.8f;
            stopTime_max = 800f;
            attack_cooldown_timer_set = NPC_220_Data.getAttackSpeed(level);
            // Level value first; in story mode it is overwritten after _init2.
            BossHpRemain = NPC_220_Data.getBossHpRemain(level);
            attackPower = NPC_220_Data.getAttackPower(level);

            _init2(
                gameObject, // GameObject gameObject,
                805311744, // int new_MAX_HEALTH,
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

            if (_isStoryMode())
            {
                BossHpRemain = UniqueNPCData.getBossHpRemain(_uniqueId);
            }
            // The XPer gets BossHpRemain times _runtimeHpCoefficient, with the battle mode's
            // addHit as its callback. Example: 0.5 × 2 passes 1.
            _xPer = new XPer(BossHpRemain * _runtimeHpCoefficient, false, new System.Action<float, float, float>(MonoBasicLevel.levelManager.getBattleMode().addHit));
            _petUnitEmoteNode = string.Empty;
            _onEnable(is_ComeOut);

            // Created after _onEnable, so the effect does not exist while _onEnable runs.
            _shieldFX = UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().loadAsset("Effect/Particle/ShieldEffect")) as GameObject;
            _shieldFX.transform.position = _meshTran.position;
            _shieldFX.transform.parent = _meshTran;
            // At zero scale the shield shows nothing until its scale is set.
            _shieldFX.transform.localScale = Vector3.zero;
            // The parent is assigned after the move, and Unity keeps world position on
            // reparenting, so this shifts the effect one unit along the mesh's local z.
            _shieldFX.transform.localPosition += new Vector3(0, 0, 1);
        }
    }
}
