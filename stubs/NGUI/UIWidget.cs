// Stand-in for NGUI's UIWidget: a UI element that keeps its colour, alpha, depth and pivot (nothing is drawn).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    private Color mColor = Color.white;
    private Pivot mPivot = Pivot.Center;
    private int mDepth;

    public Color color { get { return mColor; } set { mColor = value; } }

    /// <summary>The colour's alpha.</summary>
    public float alpha
    {
        get { return mColor.a; }
        set { Color c = mColor; c.a = value; mColor = c; }
    }

    public Pivot pivot { get { return mPivot; } set { mPivot = value; } }

    public int depth { get { return mDepth; } set { mDepth = value; } }
}
