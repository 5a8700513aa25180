using UnityEngine;

namespace QuavaVan
{
    /// <summary>NPC_480's phantom: it takes its owner's place and facing when it is shown.</summary>
    public class MonoNPC480Phantom : MonoBehaviour
    {
        private NPC_480 owner;

        public void InitFromNPC(NPC_480 npc)
        {
            owner = npc;
            transform.position = npc.GetPosition();
        }
    }
}
