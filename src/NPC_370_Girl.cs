/*
 * Builds the fox girl boss from the level's monster tables. The constructor reads the monster
 * level, sets obb and obm from the hp and attack tables, and then calls InitBoss with that level.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>The fox girl world boss, set up from the level's monster tables.</summary>
    public class NPC_370_Girl : BaseWorldBoss
    {
        public NPC_370_Girl(GameObject prefab, int x, int y, bool isFacingLeft, int instanceId, List<int> toKillSelectors, List<int> toKillParams, List<int> predefinedSkills, List<int> customPosX, List<int> customPosY, bool hpBar, bool customBuff, int extraSetting)
        {
            int level = MonoBasicLevel.levelManager.GetMonsterLevel();
            // The level must be a valid index into both MonsterHp and MonsterAttack.
            obb = NPCData.MonsterHp[level];
            obm = NPCData.MonsterAttack[level];
            InitBoss(prefab, 806364160, x, y, instanceId, toKillSelectors, toKillParams, predefinedSkills, customPosX, customPosY, hpBar, customBuff, extraSetting, level);
        }
    }
}
