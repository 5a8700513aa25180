/*
 * Callback type that receives the int npcID of the NPC that died.
 */
namespace QuavaVan {
    public delegate void OnNpcDie(int npcID);
}
