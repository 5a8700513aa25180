using System;
using UnityEngine;

namespace QuavaVan
{
    public class AwardTab : SingleTabBase
    {
    }
}
