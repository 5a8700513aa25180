/*
 * An NPC's arrow flies along X, slows down each frame, and marks itself for removal when it hits a
 * hero-side target, is blocked, or has travelled 2400 units. _Update moves it and then calls
 * CheckCollision. Every way the arrow can end only sets _toDestroy, and ShouldDestroy reports that
 * flag so the object system can remove the arrow after DestroyDelay. GetAttackData builds the hit
 * payload from the damage and range given to the constructor.
 */
using UnityEngine;

namespace QuavaVan
{
    public class Arrow : BaseDynamicObject, IAttackerV2, IBlockee
    {
        public Arrow(GameObject asset, int x, int y, int targetZ, float speed, float dmg, float range, BaseNPC master) : base(asset, 536871168, (float)x, (float)y, targetZ, true, false)
        {
            // Arrows fired by an enlarged master are scaled up by 30%.
            if (master.IsEnlarged())
            {
                this.transform.localScale = this.transform.localScale * 1.3f;
            }
            this._speed = speed;
            this._dmgRate = dmg;
            this._toDestroy = false;
            this._totalTraveled = 0f;
            this._range = range;
            // A positive speed means the arrow travels right, so its X scale is set to the negated
            // Z scale to mirror the model.
            if (speed > 0f)
            {
                this.transform.SetScaleX(-this.transform.localScale.z);
            }
            this.arrowMaster = master;
        }

        protected override void _Init()
        {
        }

        protected override void _Update()
        {
            float step = this._speed * Time.deltaTime;
            // A slow arrow that can never reach the travel limit is removed once its motion no
            // longer adds to the distance travelled.
            if (Time.deltaTime > 0f && this._totalTraveled + step == this._totalTraveled)
            {
                this.SetToDestory();
            }
            this._totalTraveled += step;
            this.transform.TranslateX(this._speed * Time.deltaTime);
            // Speed loses half of itself per second of frame time. At 60 fps each frame keeps 1 -
            // 0.5/60, about 99.2% of the speed.
            this._speed *= 1f - 0.5f * Time.deltaTime;
            this.CheckCollision();
        }

        private void CheckCollision()
        {
            // A charmed master's arrows search the reverse hero layers instead of the normal ones.
            int[] targets = (!this.arrowMaster.IsCharmed()) ? EntityData.HERO_LAYERS : EntityData.HEROREVERSE_LAYERS;
            ICollision collision = InteractiveManager.GetCollisionWith(this, targets, new int[] { 1, 48 });
            // Abs is needed because a leftward arrow builds up negative distance.
            if (collision != null || Mathf.Abs(this._totalTraveled) >= 2400f)
            {
                this.SetToDestory();
            }
        }

        public void SetToDestory()
        {
            this._toDestroy = true;
        }

        public override bool ShouldDestroy()
        {
            return this._toDestroy;
        }

        public override void OnRemoved()
        {
            base.OnRemoved();
        }

        public override void OnPhysicalBlock()
        {
            this.SetToDestory();
        }

        public override int DestroyDelay()
        {
            return 50;
        }

        public override float ColliderHoldTime()
        {
            return 0.8f;
        }

        public AttackData GetAttackData(ICollision other)
        {
            Vector3 vector = other.GetPosition();
            // Atan2 with a zero Y gives 0 when the target is right of the arrow and pi when it is
            // left of it.
            AttackData data = new AttackData(this.GetMaster(), this._dmgRate, this.IsFacingLeft(), true, this._range, Mathf.Atan2(0f, vector.x - this.transform.position.x), AttackData.AttackFeature.None, AttackData.AttackType.Normal, AttackData.AttackSource.Normal, AttackData.AttackRange.Ranged, AttackData.AttackMode.Normal, AttackData.AttackLevel.Light);
            return DataLogicV2.Clone(data);
        }

        public override IEntity GetMaster()
        {
            return this.arrowMaster;
        }

        public bool ShouldIgnoreBlock()
        {
            return true;
        }

        public float GetAffectRootTime()
        {
            return 0.2f;
        }

        /// <summary>
        /// A detected block ends the arrow in the same way as a physical block.
        /// </summary>
        public void OnBlockDetected()
        {
            this.SetToDestory();
        }

        // IBlockee's members under the names the interactions call.
        public bool __n1041c8358b05357711c5ed04() => ShouldIgnoreBlock();
        public float __n52ea4c3bb569c1f05997042a() => GetAffectRootTime();
        public void __n8193d835eb3a0be71e44c520() => OnBlockDetected();

        /// <summary>
        /// Same value the constructor passes to the base as the object's layer.
        /// </summary>
        private const int ARROW_ENEMY_LAYER = 536871168;

        private bool _toDestroy;

        private float _speed;

        private float _totalTraveled;

        private float _dmgRate;

        private float _range;

        private BaseNPC arrowMaster;
    }
}
