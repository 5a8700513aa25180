using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The page that sets up a community (create or edit: name, badge, join permission). The badge
    /// box hands back what was being edited; the permission tabs set the join mode. The name keeps
    /// the spelling of its tag and prefab.
    /// </summary>
    public class MonoSetupCommunityPageManger : MonoBehaviour
    {
        private int _setupScanior;
        private CommunityItem _community;
        private CommunityEditItem _communityEdit;
        private int _permission;

        public void Init(int setupScanior, CommunityItem community, CommunityEditItem communityEdit)
        {
            _setupScanior = setupScanior;
            _community = community;
            _communityEdit = communityEdit;
        }

        public void SetPermissionMode(int permission)
        {
            _permission = permission;
        }

        public void Destroy()
        {
            Object.Destroy(gameObject);
        }
    }
}
