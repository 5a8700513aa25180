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
        public virtual void Break()
        {
            isBreak = true;
        }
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
