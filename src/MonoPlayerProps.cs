using System;
using UnityEngine;

namespace QuavaVan
{
    public class MonoPlayerProps : MonoBehaviour
    {
    }
}
