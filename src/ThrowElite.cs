/*
 * Gives an NPC an elite skill that periodically throws a burst of projectiles toward the lead
 * player. Update counts down to each burst, then spaces the remaining throws by
 * THROW_INTERVAL_TIME and plays a throw sound on each spaced throw. GenSnowball_Old picks the
 * landing point, and the audio is paused and resumed along with the game's pause state.
 */
using UnityEngine;
using System;

namespace QuavaVan
{
    public class ThrowElite : BaseElite
    {
        /// <summary>
        /// Countdown to the next burst.
        /// </summary>
        private float _GenThrowTime;
        /// <summary>
        /// Throws left in the current burst.
        /// </summary>
        private int _ThrowCnt;

        /// <summary>
        /// Countdown between throws within a burst.
        /// </summary>
        private float _ThrowInterval;
        /// <summary>
        /// Set to null at each burst so the lead player is looked up again, then reused for the
        /// rest of that burst.
        /// </summary>
        private BasicPlayer _ThrowTarget;

        protected AudioSource _ThrowAudio;
        public ThrowElite(BaseNPC npc) : 
            base(npc)
        {
            _Type = 13;
            _ThrowCnt = 0;

            // Each elite instantiates its own copy of the throw sound, so its playback does not
            // affect other elites.
            var sound = UnityEngine.Object.Instantiate(AssetBundleManager.GetPureInstance().LoadAsset("Audio/Sound/NPC/NPCThrow")) as GameObject;
            _ThrowAudio = sound.GetComponent<AudioSource>();
            _ThrowAudio.loop = false;

        }

        public override void InitState()
        {
            // The first burst comes after a randomly scaled interval, so elites spawned together
            // do not all throw at once.
            _GenThrowTime = EliteSkillData.THROW_INTERVAL * UnityEngine.Random.Range(mRandomMin, mRandomMax);
        }

        public override void Update()
        {
            if (!mCanUpdate)
                return;

            base.Update ();

            // 暂停之后对音频的处理
            if (MonoBasicLevel.levelManager.IsGamePaused())
            {
                if (_ThrowAudio.isPlaying) _ThrowAudio.Pause();
            }
            else
            {
                // A nonzero playback time is taken as a clip cut off by the pause, so it resumes
                // unless voice is disabled.
                if (_ThrowAudio.time!=0)
                {
                    if (!AudioGeneralLogicV2.IsVioceDisabled() && !_ThrowAudio.isPlaying) _ThrowAudio.Play();
                }
            }


            // While the NPC is dead, timers stop but the audio pause handling above still runs.
            if (!mBaseNPC.IsAlive())
                return;

            _GenThrowTime -= Time.deltaTime;
            // A burst throws once immediately. Because the interval is reset to zero, the block
            // below also throws in the same frame whenever deltaTime is positive, so a burst
            // totals THROW_ONCE_NUM plus one.
            if (_GenThrowTime < 0)
            {
                _ThrowCnt = EliteSkillData.THROW_ONCE_NUM;
                _ThrowInterval = 0;
                _ThrowTarget = null;
                _GenThrowTime = EliteSkillData.THROW_INTERVAL;
                GenSnowball_Old();
            }

            // Later throws land THROW_INTERVAL_TIME apart, and each one rewinds and plays the
            // sound.
            if (_ThrowCnt > 0 && _ThrowInterval>=0)
            {
                _ThrowInterval -= Time.deltaTime;
                if (_ThrowInterval < 0)
                {
                    _ThrowInterval = EliteSkillData.THROW_INTERVAL_TIME;
                    _ThrowCnt--;
                    GenSnowball_Old();

                    if (!AudioGeneralLogicV2.IsVioceDisabled()) 
                    {
                        _ThrowAudio.time = 0;
                        _ThrowAudio.Play();
                    }
                }
            }

        }


        void GenSnowball_Old()
        {
            if (_ThrowTarget == null) _ThrowTarget = MonoBasicLevel.levelManager.GetPlayerLead();
            // The distance is measured on the ground plane only, using x and z.
            float distance = Vector2.Distance(new Vector2(0f, 0f), new Vector2(
                _ThrowTarget.GetAvatarPosition().x - mBaseNPC.GetAvatarPosition().x,
                _ThrowTarget.GetAvatarPosition().z - mBaseNPC.GetAvatarPosition().z));
            // The distance is clamped, for example to THROW_MAX_INTERVAL when the player is
            // farther away, so the landing point stays on the line to the player but within that
            // range.
            if (distance > EliteSkillData.THROW_MAX_INTERVAL) distance = EliteSkillData.THROW_MAX_INTERVAL;
            else if (distance < EliteSkillData.THROW_MIN_INTERVAL) distance = EliteSkillData.THROW_MIN_INTERVAL;
            float angle = Mathf.Atan2(_ThrowTarget.GetAvatarPosition().z - mBaseNPC.GetAvatarPosition().z,
                                        _ThrowTarget.GetAvatarPosition().x - mBaseNPC.GetAvatarPosition().x);
            float x = mBaseNPC.GetAvatarPosition().x + Mathf.Cos(angle) * distance;
            float z = mBaseNPC.GetAvatarPosition().z + Mathf.Sin(angle) * distance;

            // Adds a scatter of up to 80 units in a random direction.
            var _RandomValue = UnityEngine.Random.insideUnitCircle * 80f;
            x += _RandomValue.x;
            z += _RandomValue.y;

            // Only z is clamped to the battle area; x can land anywhere along the line.
            if (z > MonoBasicLevel.levelManager.GetLevelBatlleAreaZMax()) z = MonoBasicLevel.levelManager.GetLevelBatlleAreaZMax();
            else if (z < MonoBasicLevel.levelManager.GetLevelBatlleAreaZMin()) z = MonoBasicLevel.levelManager.GetLevelBatlleAreaZMin();

            // The start and landing coordinates are truncated to int before the NPC manager makes
            // the throw.
            var throwHit = MonoBasicLevel.levelManager.GetNPCMgr().Throw(mBaseNPC,
                (int)mBaseNPC.GetAvatarPosition().x, (int)mBaseNPC.GetAvatarPosition().z, (int)x, (int)z);
        }


    }
}
