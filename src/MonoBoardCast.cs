using System;
using UnityEngine;

namespace QuavaVan
{
    public class MonoBoardCast : MonoBehaviour
    {
    }
}
