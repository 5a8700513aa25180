using UnityEngine;

namespace QuavaVan
{
    /// <summary>Holds the NPC_400 whose model carries it, for its clips' events.</summary>
    public class MonoNPC400Script : MonoBehaviour
    {
        private NPC_400 npc;

        public void InitState(NPC_400 owner)
        {
            npc = owner;
        }
    }
}
