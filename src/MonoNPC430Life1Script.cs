using UnityEngine;

namespace QuavaVan
{
    /// <summary>Holds the NPC_430 (either life) whose model carries it, for its clips' events.</summary>
    public class MonoNPC430Life1Script : MonoBehaviour
    {
        private NPC_430Life1 npc;

        public void InitState(NPC_430Life1 owner)
        {
            npc = owner;
        }
    }
}
