using System;
using UnityEngine;

namespace QuavaVan
{
    public class MonoVIPBonusScroller : MonoBehaviour
    {
    }
}
