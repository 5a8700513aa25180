using System;
using UnityEngine;

namespace QuavaVan
{
    public class CommunityRankFrame : SimpleRectButtonBase
    {
    }
}
