/*
 * Ends a faction offence level through a per-tick state machine on top of LevelDesignSuperV3A.
 * From state 0, once levelManager.arog() is true, it calls agoq(true, 0.7f) on arnj() and moves to
 * state 2. In state 2, the time left, seeded from acey.arap(), falls by frame time and is passed
 * to __n0c296b7a09a3625de8b2f018. At zero or below the level moves to state 3, which calls
 * ahak(true) on each later tick. Any state other than 0, 2 or 3 throws.
 */
namespace QuavaVan
{
    using UnityEngine;

    public class LevelDesignFactionOffence : LevelDesignSuperV3A
    {
        protected const int STATE_UNSTART = 0;
        protected const int STATE_BATTLE = 1;
        protected const int STATE_BOSS_SHOWED = 2;
        protected const int STATE_BOSS_BENEATHED = 3;
        protected int _state;
        private float mTimerRemained;

        public LevelDesignFactionOffence(int seed, int level) : base(seed, level)
        {
            this.mTimerRemained = this.acey.arap();
        }

        public override void __nffe679bb831c95b67dc17819()
        {
            base.__nffe679bb831c95b67dc17819();
            switch (this._state)
            {
                case 0:
                    if (MonoBasicLevel.levelManager.arog())
                    {
                        this._state = 2;
                        MonoBasicLevel.levelManager.arnj().agoq(true, 0.7f);
                        this.__n0c296b7a09a3625de8b2f018(this.mTimerRemained);
                    }
                    break;

                case 2:
                    this.mTimerRemained -= Time.deltaTime;
                    this.__n0c296b7a09a3625de8b2f018(this.mTimerRemained);
                    if (this.mTimerRemained <= 0f)
                    {
                        this._state = 3;
                    }
                    break;

                case 3:
                    MonoBasicLevel.levelManager.ahak(true);
                    break;

                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        /// <summary>
        /// Time left in seconds. It may be slightly below zero after the last tick of state 2, and
        /// it stops changing in state 3.
        /// </summary>
        public float aceb() => 
            this.mTimerRemained;

        /// <summary>
        /// Empty override, so the base version does not run for this level.
        /// </summary>
        public override void __nce43ee4403938454977cd110()
        {
        }
    }
}
