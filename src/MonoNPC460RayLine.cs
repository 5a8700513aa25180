using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>The ray sprites of the engine boss's costume: one list of frames for each ray kind.</summary>
    public class MonoNPC460RayLine : MonoBehaviour
    {
        public List<List<Sprite>> costumeRaySprite = new List<List<Sprite>>();
    }
}
