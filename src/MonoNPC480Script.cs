using UnityEngine;

namespace QuavaVan
{
    /// <summary>Holds the NPC_480 whose model carries it, for its clips' events.</summary>
    public class MonoNPC480Script : MonoBehaviour
    {
        private NPC_480 npc;

        public void InitState(NPC_480 owner)
        {
            npc = owner;
        }
    }
}
