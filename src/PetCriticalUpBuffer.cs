/*
 * Adds mCritcalAdd to jyz.tsv while a condition holds and takes it off when the condition stops
 * holding. mHasEffect tracks this, so the bonus is applied at most once at a time. The condition
 * and the apply and remove steps are virtual; here the condition is always true. Begin may play a
 * one-shot sound, whose object End destroys.
 */
using UnityEngine;

namespace QuavaVan
{
    public class PetCriticalUpBuffer : BasePlayerBuff
    {
        private SafeFloat mCritcalAdd;

        private bool mHasEffect;

        protected AudioSource mAudioSource;

        public PetCriticalUpBuffer(BasicPlayer player, float criticalAdd, float time) : base(time, player, 70)
        {
            mCritcalAdd = new SafeFloat(criticalAdd);
            mHasEffect = false;
        }

        public override void Begin()
        {
            // The sound plays only when IsSoundMute returns false.
            if (!AudioGeneralLogicV2.IsSoundMute())
            {
                mAudioSource = (Object.Instantiate(
                    AssetBundleManager.abl().apbh("Audio/Sound/WeaponEffect/Debuff")) as GameObject).GetComponent<AudioSource>();
                mAudioSource.loop = false;
                mAudioSource.Play();
            }
        }

        protected virtual bool __n83891d7fe85c33e52c8b4e58()
        {
            return true;
        }

        protected virtual void __n77adfc95029e73b173f60e55()
        {
            // After adding the bonus, uar(0) is called, and mHasEffect records that it is applied.
            jyz.tsv.value += mCritcalAdd.value;
            jyz.uar(0);
            mHasEffect = true;
        }

        protected virtual void __nf299791cddd3d6664f667084()
        {
            // The result is floored at 0. If tsv fell to 0.2 while a 0.3 bonus was active, removal
            // leaves 0 rather than -0.1; uce() follows.
            jyz.tsv.value = Mathf.Max(0f, jyz.tsv.value - mCritcalAdd.value);
            jyz.uce();
            mHasEffect = false;
        }

        protected override void OnUpdate()
        {
            if (jyz.apos())
            {
                __n68aa2e2ee5dff96e3355e6c7();
                return;
            }

            // Apply and remove are checked separately in the same frame, so a change in the
            // condition takes effect on that same update.
            if (!mHasEffect)
            {
                if (__n83891d7fe85c33e52c8b4e58())
                {
                    __n77adfc95029e73b173f60e55();
                }
            }

            if (mHasEffect)
            {
                if (!__n83891d7fe85c33e52c8b4e58())
                {
                    __nf299791cddd3d6664f667084();
                }
            }
        }

        public override void End()
        {
            // The bonus is removed only if it is applied, so End cannot take it off twice.
            if (mHasEffect)
            {
                __nf299791cddd3d6664f667084();
            }

            // Unity's implicit bool is false for a null or destroyed component, so this is skipped
            // when Begin played no sound.
            if (mAudioSource)
            {
                Object.Destroy(mAudioSource.gameObject);
            }
        }
    }
}
