// Stand-in for the engine's Gradient: colour keys evaluated for real (alpha follows the colour keys).
using System;

namespace UnityEngine
{
    public class Gradient
    {
        private GradientColorKey[] keys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };

        public GradientColorKey[] colorKeys
        {
            get { return (GradientColorKey[])keys.Clone(); }
            set
            {
                keys = (GradientColorKey[])(value ?? new GradientColorKey[0]).Clone();
                Array.Sort(keys, (a, b) => a.time.CompareTo(b.time));
            }
        }

        public Color Evaluate(float time)
        {
            if (keys.Length == 0) return Color.white;
            if (time <= keys[0].time) return keys[0].color;
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                {
                    float span = keys[i].time - keys[i - 1].time;
                    return Color.Lerp(keys[i - 1].color, keys[i].color, span > 0f ? (time - keys[i - 1].time) / span : 1f);
                }
            }
            return keys[keys.Length - 1].color;
        }
    }
}
