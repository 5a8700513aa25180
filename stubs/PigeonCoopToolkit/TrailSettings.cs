// Stand-in for the PigeonCoopToolkit trail library's trail settings: material, colour over life and lifetime.
using UnityEngine;

namespace PigeonCoopToolkit.Effects.Trails
{
    public class TrailSettings
    {
        public Material TrailMaterial = new Material((Shader)null);

        public Gradient ColorOverLife = new Gradient();

        /// <summary>Seconds a point of the trail lives.</summary>
        public float Lifetime = 1f;
    }
}
