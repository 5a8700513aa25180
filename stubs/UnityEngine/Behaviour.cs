// Stand-in for the engine's Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (this is MonoBehaviour mb && owner != null && owner.activeInHierarchy && !owner.isAsset)
                    StandIn.EnabledChanged(mb, value);
            }
        }

        internal bool isActiveAndEnabled { get { return enabledFlag && owner != null && owner.activeInHierarchy; } }
    }
}
