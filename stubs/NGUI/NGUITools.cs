// Stand-in for NGUI's NGUITools: helpers for building UI object trees.
using UnityEngine;

public static class NGUITools
{
    /// <summary>
    /// A new child object of parent (same layer, unit scale, at the parent's origin) carrying a new
    /// component T, which is returned.
    /// </summary>
    public static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        if (parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go.AddComponent<T>();
    }
}
