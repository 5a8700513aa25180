/*
 * Gives an NPC a stacking fury buff: every TIME_FURY_ELITE_DATA_SKILL_INTERVAL seconds it gains
 * one more level, up to five. Each level multiplies the attack fury multiplier and adds
 * resistance, and it plays a matching clip on one effect object that follows the NPC. Destroy
 * removes the effect and undoes every applied level.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class TimeFuryElite : BaseElite
    {
        /// <summary>
        /// Base sorting order applied to the effect each frame.
        /// </summary>
        const int fxSortingBase = 2;

        /// <summary>
        /// Scale applied to the effect each time a level is gained.
        /// </summary>
        private float initScale = 0.5f;

        private float _ResumeTime;

        private SafeInt _CurSkillLevel;
        private SafeFloat _SkillAttAddValue;
        private SafeFloat _SkillResAddValue;
        private SafeFloat _SkillSelfImmuneTime;

        private Transform _EffectTransform;

        private Animation _Ani;

        /// <summary>
        /// The level is incremented before indexing, so only entries 1 to 5 are ever played.
        /// </summary>
        private string[] _AniArray = new string[] { "MainAni", "Ani1", "Ani2", "Ani3", "Ani4", "Ani5" };

        private int mOrderInLayer = 0;

        public TimeFuryElite(BaseNPC npc): base(npc)
        {
            _Type = 29;
            _CurSkillLevel = new SafeInt(0);
            _SkillAttAddValue = new SafeFloat(EliteSkillData.TIME_FURY_ELITE_DATA_ATT_ADD_VALUE);
            _SkillResAddValue = new SafeFloat(EliteSkillData.TIME_FURY_ELITE_DATA_RES_ADD_VALUE);
            _SkillSelfImmuneTime = new SafeFloat(0f);


            mOrderInLayer = 0;

        }

        public override void InitState()
        {
            // The first level arrives within the first second.
            _ResumeTime = UnityEngine.Random.value;
        }

        void GenEffect()
        {
            _SkillSelfImmuneTime.value = 9f;
            // The effect is created once and reused for every later level.
            if (_EffectTransform == null) //为空生成
            {
                _EffectTransform = (UnityEngine.Object.Instantiate(AssetBundleManager.GetPureInstance().LoadAsset("Effect/Particle/FurySkillEffect")) as GameObject).transform;
                _Ani = _EffectTransform.animation;
                _EffectTransform.position = mBaseNPC.GetAvatarPosition();
            }

            // At level 5, further triggers change nothing.
            if(_CurSkillLevel.value < 5) // 最高5级
            {
                _CurSkillLevel.value++;

                // The levels compound: with an add value of 0.1, three levels give 1.1 × 1.1 × 1.1
                // = 1.331 times the attack.
                mBaseNPC.mAttackFuryMul *= (1f + _SkillAttAddValue.value);
                mBaseNPC.mResistanceAdd += _SkillResAddValue.value;

                _EffectTransform.localScale = Vector3.one * initScale;
                _Ani.Play(_AniArray[_CurSkillLevel.value]);
            }
        }

        public override void Update()
        {
            _ResumeTime -= Time.deltaTime;
            if (_ResumeTime < 0)
            {
                _ResumeTime = EliteSkillData.TIME_FURY_ELITE_DATA_SKILL_INTERVAL;
                GenEffect();
            }

            if(_EffectTransform != null)
            {
                // Keeps the effect on the NPC each frame.
                _EffectTransform.position = mBaseNPC.GetAvatarPosition();
                // The sorting order is held at the base value and reset in Destroy.
                mOrderInLayer = fxSortingBase * 1;
                _EffectTransform.SetOrderInLayer(mOrderInLayer);

            }
        }

        public override void Destroy()
        {
            if (_EffectTransform) GameObject.Destroy(_EffectTransform.gameObject);
            _SkillSelfImmuneTime.value = 0f;
            mOrderInLayer = 0;

            // Undoes the levels by dividing and subtracting once for each applied level, so the
            // NPC's values return to their state before the buff.
            for (int i=0; i< _CurSkillLevel.value;++i)
            {
                mBaseNPC.mAttackFuryMul /= (1f + _SkillAttAddValue.value);
                mBaseNPC.mResistanceAdd -= _SkillResAddValue.value;
            }
            // Clearing the level keeps a second Destroy from undoing the levels again.
            _CurSkillLevel.value = 0;

        }


    }


}
