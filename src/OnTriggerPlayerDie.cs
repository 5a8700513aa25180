/*
 * Callback type with one int parameter, named npcID, for a player death.
 */
namespace QuavaVan {
    public delegate void OnTriggerPlayerDie(int npcID);
}
