using System;
using UnityEngine;

namespace QuavaVan
{
    public class MonoSortPanel : MonoBehaviour
    {
    }
}
