using System;
using UnityEngine;

namespace QuavaVan
{
    public class TabbedShortFunctionButton : GeneralShortFunctionButton
    {
    }
}
