using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// A story object of the scene (a bed, a clock ...): it hangs on the scene root that the stage
    /// data names and stays while the player is short of its end distance; once the player has
    /// passed that distance it is removed.
    /// </summary>
    public class BaseSceneItem : BaseStaticObject
    {
        protected const int STATUS_NORMAL = 0;
        protected const int STATUS_PASSED = 1;
        protected string m_RootName;
        protected float m_StartDistance;
        protected float m_EndDistance;

        public BaseSceneItem(Transform src, int cid, string rootName, float startDistance, float endDistance, int objId)
            : base(src, cid, (int)startDistance, MonoBasicLevel.levelManager.arof(), objId)
        {
            m_RootName = rootName;
            m_StartDistance = startDistance;
            m_EndDistance = endDistance;
            m_status = STATUS_NORMAL;
        }

        protected override void UpdateView()
        {
        }

        protected override void UpdateLogic()
        {
            if (m_status != STATUS_NORMAL)
            {
                return;
            }
            BasicPlayer player = MonoBasicLevel.levelManager.arnk();
            if (player != null && player.__nbd4fc42a21f1f860a1030e6e().x > m_EndDistance)
            {
                m_status = STATUS_PASSED;
            }
        }

        public override bool IsFinished()
        {
            return m_status == STATUS_PASSED;
        }
    }
}
