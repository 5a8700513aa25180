using System;
using UnityEngine;

namespace QuavaVan
{
    public class TaskButton : SimpleRectButtonBase
    {
    }
}
