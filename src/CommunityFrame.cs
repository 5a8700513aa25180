using System;
using UnityEngine;

namespace QuavaVan
{
    public class CommunityFrame : SimpleRectButtonBase
    {
    }
}
