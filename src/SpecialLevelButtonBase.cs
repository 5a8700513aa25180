using System;
using UnityEngine;

namespace QuavaVan
{
    public class SpecialLevelButtonBase : SimpleRectButtonBase
    {
    }
}
