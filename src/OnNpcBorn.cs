/*
 * Callback type that receives the int npcID of a newly born NPC.
 */
namespace QuavaVan {
    public delegate void OnNpcBorn(int npcID);
}
