using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The third fox world boss. Its clips' events (MonoNPC370Fox2Script) name its moves: claws,
    /// killer stone, fire shock, body fire, inner seal, fire ball, earth burst, flame, wind, sounds
    /// and camera shakes. The boss keeps the last move and wind, and plays the named sound.
    /// </summary>
    public class NPC_370_Fox2 : BaseWorldBoss
    {
        protected string lastMove;
        protected int lastClaw;
        protected string windDirection;
        protected float shakeTime;

        public NPC_370_Fox2(GameObject prefab, int x, int y, bool isFacingLeft, int instanceId, List<int> toKillSelectors, List<int> toKillParams, List<int> predefinedSkills, List<int> customPosX, List<int> customPosY, bool hpBar, bool customBuff, int extraSetting)
        {
            int level = MonoBasicLevel.levelManager.GetMonsterLevel();
            obb = NPCData.MonsterHp[level];
            obm = NPCData.MonsterAttack[level];
            InitBoss(prefab, 806364928, x, y, instanceId, toKillSelectors, toKillParams, predefinedSkills, customPosX, customPosY, hpBar, customBuff, extraSetting, level);
            m_entity.GetComponent<MonoNPC370Fox2Script>().InitState(this);
        }

        public void chucksrun_ClientOnly(float time) => shakeTime = time;

        public void doClaw_ClientOnly(int clawID)
        {
            lastMove = "Claw";
            lastClaw = clawID;
        }

        public void createKillerStone_ClientOnly() => lastMove = "KillerStone";

        public void FireShock_ClientOnly() => lastMove = "FireShock";

        public void loadbodyfire_ClientOnly() => lastMove = "BodyFire";

        public void innerSeal_ClientOnly() => lastMove = "InnerSeal";

        public void ShotFireBall_ClientOnly() => lastMove = "FireBall";

        public void earthBurst_ClientOnly() => lastMove = "EarthBurst";

        public void Flame_ClientOnly() => lastMove = "Flame";

        public void changeWind_ClientOnly(string dirStr) => windDirection = dirStr;

        public void playSoundByID_ClientOnly(int soundID)
        {
            if (soundID >= 0 && soundID < oax.Count && !AudioGeneralLogicV2.IsSoundMute())
                oax[soundID].Play();
        }
    }
}
