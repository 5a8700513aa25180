/*
 * Plays a short projectile streak that slides 1200 units left or right from its spawn point over
 * 0.2 seconds and then reports itself finished.
 */
using UnityEngine;

namespace QuavaVan
{
    public class BlackArrow : BaseDynamicObject
    {
        private const int ID = 536879104;

        private const float DURATION = 0.2f;

        private const int DISTANCE = 1200;

        private bool finished;

        /// <summary>
        /// Direction comes from _facingLeft: left flips the model with the positive z scale and
        /// puts the end 1200 units toward negative x.
        /// </summary>
        public BlackArrow(
            GameObject _obj, Vector3 _position, int _cluster, bool _facingLeft)
            : base(_obj, ID, _position.x, _position.z, _cluster, false, false)
        {
            floatingObject.position = _position;
            this.startPosition = floatingObject.position;
            this.endPosition = floatingObject.position;
            if (_facingLeft)
            {
                floatingObject.aoqi(floatingObject.localScale.z);
                ref Vector3 reference = ref this.endPosition;
                reference.x -= 1200f;
            }
            else
            {
                floatingObject.aoqi(-floatingObject.localScale.z);
                ref Vector3 reference = ref this.endPosition;
                reference.x += 1200f;
            }

            // Both the countdown and the Lerp divisor use 0.2 s, so the travel ends exactly at
            // endPosition.
            this.remainingTime = 0.2f;
            this.finished = false;
        }

        protected override void __nca6c6588fa01171b20074034()
        {
        }

        private Vector3 startPosition;
        private Vector3 endPosition;
        private float remainingTime;

        /// <summary>
        /// Counts down by deltaTime; the tick that crosses zero sets finished without moving, so
        /// the last drawn position is just short of the end.
        /// </summary>
        protected override void __n4e399d0536e9eb556ea05e7c()
        {
            this.remainingTime -= Time.deltaTime;
            if (this.remainingTime <= 0f)
            {
                this.finished = true;
            }
            else
            {
                // Progress is elapsed over 0.2 s: with 0.1 s left, t is 0.5 and the arrow is 600
                // units along.
                floatingObject.position = Vector3.Lerp(this.startPosition, this.endPosition, 1f - this.remainingTime / 0.2f);
            }
        }

        /// <summary>
        /// Reports completion once the 0.2 s have run out.
        /// </summary>
        public override bool __nab897fbdedfa502b2d839b6a()
        {
            return this.finished;
        }

        public override void __nc555eab45d08845ae9f10d45()
        {
            base.__nc555eab45d08845ae9f10d45();
        }

        public override void __n064b59039fc2d97b04d82933()
        {
            base.__n064b59039fc2d97b04d82933();
        }
    }
}
