/*
 * Shows text as one NGUI UILabel child per line. Setting text, or Start, destroys the existing
 * children and adds a label for each newline-separated part. The labels are stacked downward and
 * use the inspector's font, size, colour, pivot and depth.
 */
using UnityEngine;

public class UIMultiLineLabel : MonoBehaviour
{
    public int _spaceY;
    public int _fontSize;
    public Font _font;
    public Color _color;
    public UIWidget.Pivot _pivot;
    public int _depth;
    public bool _isFromLeftTop;

    public string text
    {
        get
        {
            return _text;
        }

        set
        {
            _text = value;
            UpdateChildObjects(_text);
        }
    }

    public string _text;

    void Start()
    {
        UpdateChildObjects(_text);
    }

    private void UpdateChildObjects(string text)
    {
        string[] texts = _text.Split('\n');
        // Integer arithmetic: three lines at size 20 with spacing 4 start at 72 / 2 = 36, so the
        // lines sit at 36, 12 and -12.
        Vector3 labelStartPos = new Vector3(0, (_spaceY + _fontSize) * texts.Length / 2, 0);
        if (_isFromLeftTop)
        {
            labelStartPos = Vector3.zero;
        }

        for (int i = 0; i < transform.childCount; i++)
        {
            // Destroy takes effect at frame end, so the old children linger beside the new labels
            // until then.
            Destroy(transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < texts.Length; i++)
        {
            UILabel label = NGUITools.AddChild<UILabel>(gameObject);
            label.pivot = _pivot;
            label.name = "Label" + i;
            label.trueTypeFont = _font;
            label.text = texts[i];
            label.overflowMethod = UILabel.Overflow.ResizeFreely;
            label.fontSize = _fontSize;
            label.transform.localPosition = labelStartPos - new Vector3(0, _spaceY + _fontSize, 0) * i;
            label.color = _color;
            label.supportEncoding = true;
            label.depth = _depth;
        }
    }
}
