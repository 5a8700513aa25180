/*
 * A ground-level area effect that lives for a given time and runs AOECheck every 0.05 s. The
 * parameterless AOECheck throws in this base class, so subclasses override it and call the
 * protected overload. That overload returns collisions in a 180 sector whose distance band runs
 * from _distance - 10 to _distance + 10.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class BaseCircularWave : BaseDynamicObject
    {
        private const int WAVE_ENEMY_LAYER = 536885504;

        private const float ROOT_RANGE = 10f;

        protected const float AOERANGE = 320f;

        private bool _toRemove;

        private float _timer;

        private float _timerClock;

        protected float _distance;

        private float _timerCD = 0.05f;

        public BaseCircularWave(GameObject asset, int posX, int posZ, int id, float timer) : base(asset, 536885504, (float)posX, (float)posZ, id, false, false)
        {
            this._toRemove = false;
            this._timer = timer;
            this._timerClock = 0f;
            this.transform.position = new Vector3((float)posX, (float)posZ * LevelConstants.SCREEN_TO_WORLD_Y_VALUE, (float)posZ);
        }

        protected override void _Update()
        {
            // _timerClock starts at 0, so the first check runs on the first update.
            this._timerClock -= Time.deltaTime;
            if (this._timerClock < 0f)
            {
                this._timerClock = this._timerCD;
                this.AOECheck();
            }
            this._timer -= Time.deltaTime;
            if (this._timer < 0f)
            {
                // Only flags the wave. Removal happens through ShouldDestroy.
                this._toRemove = true;
            }
        }

        public virtual void AOECheck()
        {
            throw new MoleExceptions.InvalidStateException();
        }

        protected List<ICollision> AOECheck(int[] layers)
        {
            float handicapDamageFactor = 180f;
            // For example, _distance 100 gives a band from 90 to 110. When _distance is below 10,
            // the inner edge clamps to 0.
            float minDis = Mathf.Max(0f, this._distance - 10f);
            float maxDis = this._distance + 10f;
            return CollisionManager.GetCollisionsInSectorRange(this, handicapDamageFactor, minDis, maxDis, layers);
        }

        public override bool ShouldDestroy()
        {
            return this._toRemove;
        }
    }
}
