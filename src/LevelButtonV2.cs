using System;
using UnityEngine;

namespace QuavaVan
{
    public class LevelButtonV2 : SimpleRectButtonBase
    {
    }
}
