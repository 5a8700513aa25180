using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The engine world boss, in three stages. Its clips' events (MonoNPC460BaseScript) loop,
    /// shake the camera, show faces, play sounds, flash the engine, explode the jets and expand the
    /// heat distortion; its ray sets turn it and its fireflies report their hits to it. The ray
    /// line objects are pooled here.
    /// </summary>
    public class NPC_460_Base : BaseWorldBoss
    {
        public ObjectPool<GameObject> npc460RayLinePool = new ObjectPool<GameObject>();
        public Transform visualRoot;
        protected int loops;
        protected int turns;
        protected float shakeTime;
        protected float engineFlashTime;
        protected int jetExplosions;
        protected int heatExpandTimes;
        protected float heatExpandTime;
        protected int fireflyHits;

        protected NPC_460_Base(int npcType, GameObject prefab, int x, int y, bool isFacingLeft, int instanceId, List<int> toKillSelectors, List<int> toKillParams, List<int> predefinedSkills, List<int> customPosX, List<int> customPosY, bool hpBar, bool customBuff, int extraSetting)
        {
            int level = MonoBasicLevel.levelManager.GetMonsterLevel();
            obb = NPCData.MonsterHp[level];
            obm = NPCData.MonsterAttack[level];
            InitBoss(prefab, npcType, x, y, instanceId, toKillSelectors, toKillParams, predefinedSkills, customPosX, customPosY, hpBar, customBuff, extraSetting, level);
            visualRoot = oar;
            m_entity.GetComponent<MonoNPC460BaseScript>().InitState(this);
        }

        /// <summary>A looped clip came round again.</summary>
        public void ppg() => loops++;

        /// <summary>Shakes the camera for the given time.</summary>
        public void ppe(float time) => shakeTime = time;

        /// <summary>Shows the face with the given id.</summary>
        public void ppe(int faceID) => odx.kji(faceID);

        /// <summary>A firefly of this boss hit.</summary>
        public void ppf() => fireflyHits++;

        /// <summary>Plays the boss's sound with the given index.</summary>
        public void ppf(int id)
        {
            if (id >= 0 && id < oax.Count && !AudioGeneralLogicV2.IsSoundMute())
                oax[id].Play();
        }

        /// <summary>Flashes the engine for the given time.</summary>
        public void ppf(float time) => engineFlashTime = time;

        /// <summary>The jets explode.</summary>
        public void pph() => jetExplosions++;

        /// <summary>Expands the heat distortion the given number of times over the given time.</summary>
        public void apkv(int times, float time)
        {
            heatExpandTimes = times;
            heatExpandTime = time;
        }

        /// <summary>A ray set finished one turn.</summary>
        public void NextTurn() => turns++;
    }
}
