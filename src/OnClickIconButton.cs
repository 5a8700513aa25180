/*
 * Callback type for an icon button click that carries an EquipmentMetaBase.
 */
using UnityEngine;

namespace QuavaVan {
    public delegate void OnClickIconButton(EquipmentMetaBase equipBase);
}
