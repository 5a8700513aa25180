using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// An item lying in the level that the player takes by walking into it: the player's collision
    /// hands it over once, the item applies its effect and is then removed.
    /// </summary>
    public class BaseItem : BaseStaticObject
    {
        protected const int STATUS_NORMAL = 0;
        protected const int STATUS_TAKEN = 1;
        /// <summary>
        /// The items that stand in the level.
        /// </summary>
        private static int s_Count;
        /// <summary>
        /// Whether a killed enemy dropped the item, rather than the stage placing it.
        /// </summary>
        protected bool m_IsDrop;

        public BaseItem(Transform src, int id, int x, int y, int objId, bool isDrop)
            : base(src, id, x, y, objId)
        {
            m_IsDrop = isDrop;
            m_status = STATUS_NORMAL;
            s_Count++;
        }

        public static void ResetCount()
        {
            s_Count = 0;
        }

        public static int GetCount()
        {
            return s_Count;
        }

        public virtual bool IsConsumable()
        {
            return m_status == STATUS_NORMAL;
        }

        public virtual void OnCollision(BasicPlayer player)
        {
            if (!IsConsumable())
            {
                return;
            }
            m_status = STATUS_TAKEN;
            s_Count--;
            OnTaken(player);
        }

        /// <summary>
        /// The item's effect on the player that took it.
        /// </summary>
        protected virtual void OnTaken(BasicPlayer player)
        {
        }

        protected override void UpdateView()
        {
        }

        protected override void UpdateLogic()
        {
        }

        public override bool IsFinished()
        {
            return m_status == STATUS_TAKEN;
        }
    }
}
