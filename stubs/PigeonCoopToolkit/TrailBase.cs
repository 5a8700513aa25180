// Stand-in for the PigeonCoopToolkit trail library's common trail component: keeps its emit flag and settings (nothing is drawn).
using UnityEngine;

namespace PigeonCoopToolkit.Effects.Trails
{
    public abstract class TrailBase : MonoBehaviour
    {
        /// <summary>Whether the trail lays down new points as its object moves.</summary>
        public bool Emit = true;

        public TrailSettings TrailData = new TrailSettings();
    }
}
