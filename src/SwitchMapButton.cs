using System;
using UnityEngine;

namespace QuavaVan
{
    public class SwitchMapButton : SimpleRectButtonBase
    {
    }
}
