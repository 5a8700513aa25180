/*
 * Callback type for a click that hands over the chosen VIPBonusItem.
 */
using UnityEngine;

namespace QuavaVan {
    public delegate void OnClickBonusIcon(VIPBonusItem item);
}
