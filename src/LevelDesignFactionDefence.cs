/*
 * Ends a faction defence level through a per-tick state machine on top of LevelDesignSuperV3B. The
 * level starts in state 0; once levelManager.arog() is true, it calls agoq(true, 0.7f) on arnj()
 * and moves to state 2. In state 2, a timer seeded from curData.arap() counts down by frame time
 * and is passed to __n0c296b7a09a3625de8b2f018 on each tick. When the timer reaches zero or below,
 * the level moves to state 3, which calls ahak(true) on every later tick.
 */
namespace QuavaVan
{
    using UnityEngine;

    public class LevelDesignFactionDefence : LevelDesignSuperV3B
    {
        protected const int STATE_UNSTART = 0;
        protected const int STATE_BATTLE = 1;
        protected const int STATE_WAITING_COMPLETING = 2;
        protected const int STATE_BOSS_BENEATHED = 3;
        protected int _state;
        private float mCompleteTimer;

        public LevelDesignFactionDefence(int seed, int level) : base(seed, level)
        {
            this.mCompleteTimer = this.curData.arap();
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
                        this.__n0c296b7a09a3625de8b2f018(this.mCompleteTimer);
                    }
                    break;

                case 2:
                    this.mCompleteTimer -= Time.deltaTime;
                    this.__n0c296b7a09a3625de8b2f018(this.mCompleteTimer);
                    if (this.mCompleteTimer <= 0f)
                    {
                        this._state = 3;
                    }
                    break;

                case 3:
                    MonoBasicLevel.levelManager.ahak(true);
                    break;

                default:
                    // State 1 is never set here; it, like any other unhandled value, throws.
                    throw new MoleExceptions.InvalidStateException();
            }
        }
    }
}
