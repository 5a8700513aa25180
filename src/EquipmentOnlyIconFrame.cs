using System;
using UnityEngine;

namespace QuavaVan
{
    public class EquipmentOnlyIconFrame : SimpleRectButtonBase
    {
    }
}
