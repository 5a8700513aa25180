using System;
using UnityEngine;

namespace QuavaVan
{
    public class RoleButton : SimpleRectButtonBase
    {
    }
}
