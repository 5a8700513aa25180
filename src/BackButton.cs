using System;
using UnityEngine;

namespace QuavaVan
{
    public class BackButton : SimpleRectButtonBase
    {
    }
}
