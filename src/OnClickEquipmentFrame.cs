/*
 * Callback type for a frame click, passing the int equipmentID involved.
 */
using UnityEngine;

namespace QuavaVan {
    public delegate void OnClickEquipmentFrame(int equipmentID);
}
