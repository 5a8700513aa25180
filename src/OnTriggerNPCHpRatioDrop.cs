/*
 * Callback type passing an npcID and its List of int drops, with List from
 * System.Collections.Generic.
 */
using System.Collections.Generic;

namespace QuavaVan {
    public delegate void OnTriggerNPCHpRatioDrop(int npcID, List<int> drops);
}
