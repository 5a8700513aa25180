/*
 * A healing ground area spawned for a player that runs an area pass over entities of that player's
 * entity type and expires after its lifetime. The constructor builds a Flasher on the ground mesh,
 * swaps the mesh's shader, and queues a birth animation followed by the water animation. _Update
 * handles the one-second passes and the lifetime countdown. Update also starts the flash once less
 * than 0.5 s of life remains and ticks the Flasher every frame. The timer and RemoveByAttacker
 * both set the recycle flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using QuavaVan.Config;
namespace QuavaVan
{
    /// <summary>
    /// 恢复地表
    /// </summary>
    public class HPArea : BaseDynamicObject, IHealer, IRemovee
    {
        private const int BLOCK_LAYERS = 536875008;

        private bool _hasHit;
        private float _totalLifeTime;
        private float _attackFrequency;
        private float _intervalElapsed;
        private float _attackPower;
        protected BasicPlayer _parent;
        private Flasher flashComp;
        protected float _visbleTime;
        protected float _flashInterval = 1.0f;
        protected Color _flashcolor = new Color(1f, 1f, 1f, 0.05f);
        protected float _startShowTime = 0.5f;
        protected float _endShowTime = 0.1f;
        protected int _flashNumber = 1;

        public HPArea(GameObject projObject,
                      int x, int z,
                      int Level,
                      float attackFrequency,
                      float totalLifeTime,
                      float attackPower,
                      BasicPlayer parent) :
            base(projObject,
                 BLOCK_LAYERS,
                 x, z,
                 Level,
                 true, false)
        {
            _attackFrequency = attackFrequency;
            // Starting at 0 makes the countdown go negative on the first frame, so the first heal
            // pass runs immediately.
            _intervalElapsed = 0;

            _hasHit = false;

            _totalLifeTime = totalLifeTime;
            _parent = parent;
            _attackPower = attackPower;
            flashComp = new Flasher(charTransform.Find("Ground").GetComponentInChildren<MeshRenderer>(), _flashcolor, _startShowTime, _endShowTime, _visbleTime, 2);
            charTransform.Find("Ground").GetComponentInChildren<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");
            charAnimation.CrossFadeQueued("HealWaterBornAni", 0, QueueMode.PlayNow);
            //水柱动画常驻
            charAnimation.CrossFadeQueued("HealWaterAni", 0, QueueMode.CompleteOthers);
        }

        protected override void _UpdateVFX()
        {

        }

        protected override void _Update()
        {
            _intervalElapsed -= Time.deltaTime;
            if (_intervalElapsed < 0)
            {
                // Passes repeat every _flashInterval (1 s). The attackFrequency value is not used
                // for timing; GetHealRadius returns it.
                _intervalElapsed = _flashInterval;
                // The area pass targets the parent's own entity type and applies the heal kind (9),
                // so it affects the player's side.
                List<ICollision> checkResult =
                    InteractiveManager.DoAreaCollisions(this, new int[] { _parent.GetEntityType() },
                    new int[] { 9 });
            }
            _totalLifeTime -= Time.deltaTime;
            // Recycle once the remaining life goes negative. Update's flash check reads the same
            // value.
            if (_totalLifeTime < 0)
                _hasHit = true;
        }
        public override bool IsCanBeRecycle()
        {
            return _hasHit;
        }

        public override void Update()
        {
            base.Update();
            // With a 5 s lifetime, the flash starts about 4.5 s after spawn. The IsFlashStart
            // guard stops it from restarting every frame.
            if (_totalLifeTime < _startShowTime)
            {
                if (!flashComp.IsFlashStart())
                    flashComp.ExecuteFlash(_flashNumber);
            }
            flashComp.Update();
        }

        public override void Deinit()
        {
            base.Deinit();
        }

        public override int GetOrderID()
        {
            // GetOrderID and GetColliInterval both return the attack power truncated to an int;
            // for example, 12.7 becomes 12.
            return (int)_attackPower;
        }

        public override int GetColliInterval()
        {
            return (int)_attackPower;
        }

        public override float GetVerticalCenterOffset()
        {
            return 1f;
        }

        public float GetAppearTime()
        {
            return 0.0f;
        }

        public float GetHealRadius()
        {
            // Returns the attackFrequency value given at construction.
            return this._attackFrequency;
        }

        public float __n60a74ccd9a3eeb9ee39d0fbd() { return GetAppearTime(); }
        public float __ne48ad1d01f74999036479911() { return GetHealRadius(); }

        public override IEntity GetAttacker()
        {
            return _parent;
        }
        
        public void RemoveByAttacker()
        {
            _hasHit = true;
        }
    }
}
