using System;
using UnityEngine;

namespace QuavaVan
{
    public class AppreciationTab : SingleTabBase
    {
    }
}
