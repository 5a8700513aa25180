using System;
using UnityEngine;

namespace QuavaVan
{
    public class RankRewardItem
    {
    }
}
