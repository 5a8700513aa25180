using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// A haunted house rest area: the player who walks into it rests, and a new one removes the old one if it was not used.
    /// </summary>
    public class HHSanRestAreaItem : BaseItem
    {
        public HHSanRestAreaItem(Transform src, int x, int y, int objId, bool isDrop)
            : base(src, EntityClassifier.snz_sanrestarea, x, y, objId, isDrop)
        {
        }

        public bool IsTriggered()
        {
            return m_status == STATUS_TAKEN;
        }

        /// <summary>
        /// Takes the unused rest area away.
        /// </summary>
        public void Destory()
        {
            m_status = STATUS_TAKEN;
        }
    }
}
