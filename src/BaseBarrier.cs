/*
 * A passive static object whose only state is a broken flag. Its view and logic steps do nothing.
 * Break and its three aliases set the flag, and IsFinished reports it.
 */
using UnityEngine;
namespace QuavaVan
{
    /**
    * 障碍物
    */
    public class BaseBarrier : BaseStaticObject
    {
        private bool isBreak;
        public BaseBarrier(Transform src, int id, int x, int y, int z) : base(src, id, x, y, z)
        {
            isBreak = false;
        }
        protected override void UpdateView()
        {
        }
        protected override void UpdateLogic()
        {
        }
        /// <summary>
        /// Subclasses override this to release their own resources. They call the base so that the
        /// flag, and with it IsFinished, becomes true.
        /// </summary>
        public virtual void Break()
        {
            isBreak = true;
        }
        // Broken barriers are removed by the static object manager on its next tick.
        public void Release() { this.Break(); }
        public void DestroyBarrier() { this.Break(); }
        public void DespawnNow() { this.Break(); }
        public override bool IsFinished()
        {
            return isBreak;
        }
        public override void OnTick()
        {
            base.OnTick();
        }
    }
}
