// Stand-in for NGUI's NGUIText: the text helpers that src/ calls.
using System.Text;

public static class NGUIText
{
    /// <summary>
    /// Removes NGUI's markup symbols: colours [rrggbb] and [rrggbbaa], [-], and the style tags
    /// [b] [i] [u] [s] [c] [sub] [sup] [url=...] with their closing forms. Any other bracketed
    /// text is kept.
    /// </summary>
    public static string StripSymbols(string text)
    {
        if (text == null) return null;
        StringBuilder sb = new StringBuilder(text.Length);
        int i = 0;
        while (i < text.Length)
        {
            if (text[i] == '[')
            {
                int len = SymbolLength(text, i);
                if (len > 0)
                {
                    i += len;
                    continue;
                }
            }
            sb.Append(text[i]);
            i++;
        }
        return sb.ToString();
    }

    private static readonly string[] styleTags = { "b", "i", "u", "s", "c", "sub", "sup", "/b", "/i", "/u", "/s", "/c", "/sub", "/sup", "/url", "-" };

    private static int SymbolLength(string text, int start)
    {
        int close = text.IndexOf(']', start + 1);
        if (close < 0) return 0;
        string inner = text.Substring(start + 1, close - start - 1);
        foreach (string tag in styleTags)
            if (inner == tag) return close - start + 1;
        if (inner.StartsWith("url=")) return close - start + 1;
        if ((inner.Length == 6 || inner.Length == 8) && IsHex(inner)) return close - start + 1;
        return 0;
    }

    private static bool IsHex(string s)
    {
        foreach (char c in s)
            if (!((c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F'))) return false;
        return true;
    }
}
