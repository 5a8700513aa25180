/*
 * Three NPC attribute kinds, HP, attack and speed, numbered zero to two.
 */
namespace QuavaVan {
    public enum NPCAttrType {
        HP_TYPE,
        ATTACK_TYPE,
        SPEED_TYPE,
    }
}
