// Stand-in for NGUI's UILabel: a text widget that keeps its text, font, font size and overflow setting.
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Overflow
    {
        ShrinkContent,
        ResizeFreely,
    }

    private string mText = string.Empty;
    private Font mTrueTypeFont;
    private int mFontSize = 16;
    private Overflow mOverflow = Overflow.ShrinkContent;
    private bool mEncoding = true;

    /// <summary>Null is kept as an empty text.</summary>
    public string text { get { return mText; } set { mText = value ?? string.Empty; } }

    public Font trueTypeFont { get { return mTrueTypeFont; } set { mTrueTypeFont = value; } }

    public int fontSize { get { return mFontSize; } set { mFontSize = value; } }

    public Overflow overflowMethod { get { return mOverflow; } set { mOverflow = value; } }

    /// <summary>Whether colour and style symbols such as [ff0000] in the text are read as markup.</summary>
    public bool supportEncoding { get { return mEncoding; } set { mEncoding = value; } }
}
