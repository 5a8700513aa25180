// Stand-in for NGUI's RealTime: the frame clock without the time scale (the engine stand-in's frames have none).
using UnityEngine;

public static class RealTime
{
    /// <summary>The last frame's length in seconds.</summary>
    public static float deltaTime { get { return Time.deltaTime; } }
}
