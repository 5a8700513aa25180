using UnityEngine;

namespace QuavaVan
{
    /// <summary>Holds the NPC_420 whose model carries it, for its clips' events.</summary>
    public class MonoNPC420Script : MonoBehaviour
    {
        private NPC_420 npc;

        public void InitState(NPC_420 owner)
        {
            npc = owner;
        }
    }
}
