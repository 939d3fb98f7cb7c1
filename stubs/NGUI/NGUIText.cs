// Stand-in of the NGUI library: NGUIText, the text layout shared by labels. UILabel.UpdateNGUIText copies a
// label's settings here; WrapText and CalculatePrintedSize then lay text out with them. There is no real font:
// a full-width (CJK) character is fontSize wide, any other character half of that, a line is fontSize high.
using System.Text;
using UnityEngine;

public static class NGUIText
{
    public enum Alignment
    {
        Automatic,
        Left,
        Center,
        Right,
        Justified,
    }

    public static int fontSize = 16;
    public static FontStyle fontStyle = FontStyle.Normal;
    public static Alignment alignment = Alignment.Left;
    public static Color tint = Color.white;
    public static int rectWidth = 1000000;
    public static int rectHeight = 1000000;
    public static int maxLines = 0;
    public static bool encoding = false;
    public static float spacingX = 0f;
    public static float spacingY = 0f;

    // The advance of one character in pixels.
    public static float GetGlyphWidth(char ch)
    {
        if (ch == '\n') return 0f;
        float w = IsWide(ch) ? fontSize : Mathf.Round(fontSize * 0.5f);
        return w + spacingX;
    }

    static bool IsWide(char ch)
    {
        return ch >= 0x1100 && (ch <= 0x115F || (ch >= 0x2E80 && ch <= 0xA4CF) || (ch >= 0xAC00 && ch <= 0xD7A3)
            || (ch >= 0xF900 && ch <= 0xFAFF) || (ch >= 0xFE30 && ch <= 0xFE4F) || (ch >= 0xFF00 && ch <= 0xFF60)
            || (ch >= 0xFFE0 && ch <= 0xFFE6));
    }

    public static float lineHeight { get { return fontSize + spacingY; } }

    // With encoding on, the length of the markup tag starting at index ([ff0000], [-], [b], [/url], ...), else 0.
    public static int ParseSymbol(string text, int index)
    {
        if (!encoding || index >= text.Length || text[index] != '[') return 0;
        int close = text.IndexOf(']', index + 1);
        if (close < 0) return 0;
        string body = text.Substring(index + 1, close - index - 1);
        switch (body)
        {
            case "-": case "b": case "/b": case "i": case "/i": case "u": case "/u": case "s": case "/s":
            case "sub": case "/sub": case "sup": case "/sup": case "c": case "/c": case "/url":
                return close - index + 1;
        }
        if (body.StartsWith("url=")) return close - index + 1;
        if (body.Length == 6 || body.Length == 8)
        {
            foreach (char c in body)
            {
                if (!System.Uri.IsHexDigit(c)) return 0;
            }
            return close - index + 1;
        }
        return 0;
    }

    // Width and height of the printed text (one line per '\n'); an empty text is zero by zero.
    public static Vector2 CalculatePrintedSize(string text)
    {
        if (string.IsNullOrEmpty(text)) return Vector2.zero;
        float maxX = 0f;
        float x = 0f;
        int lines = 1;
        for (int i = 0; i < text.Length; )
        {
            int skip = ParseSymbol(text, i);
            if (skip > 0) { i += skip; continue; }
            char ch = text[i++];
            if (ch == '\n')
            {
                maxX = Mathf.Max(maxX, x - spacingX);
                x = 0f;
                ++lines;
                continue;
            }
            if (ch < ' ') continue;
            x += GetGlyphWidth(ch);
        }
        maxX = Mathf.Max(maxX, x - spacingX);
        if (maxX < 0f) maxX = 0f;
        return new Vector2(maxX, lines * fontSize + (lines - 1) * spacingY);
    }

    public static bool WrapText(string text, out string finalText) { return WrapText(text, out finalText, false); }

    // Breaks the text into lines no wider than rectWidth (at the last space of a Latin word, anywhere between
    // full-width characters) and keeps as many lines as rectHeight and maxLines allow. With keepCharCount the
    // space where a line breaks becomes the '\n', so the character count stays the same.
    // Returns false when the text had to be cut.
    public static bool WrapText(string text, out string finalText, bool keepCharCount)
    {
        if (rectWidth < 1 || rectHeight < 1 || string.IsNullOrEmpty(text))
        {
            finalText = "";
            return string.IsNullOrEmpty(text);
        }
        int lineLimit = maxLines > 0 ? maxLines : int.MaxValue;
        float lh = lineHeight;
        if (lh > 0f)
        {
            int byHeight = Mathf.Max(1, Mathf.FloorToInt((rectHeight + spacingY) / lh));
            if (byHeight < lineLimit) lineLimit = byHeight;
        }

        StringBuilder sb = new StringBuilder(text.Length + 8);
        int lines = 1;
        float x = 0f;
        int lineStart = 0;       // index in sb where the current line starts
        int lastSpace = -1;      // index in sb of the last space on this line
        bool fits = true;

        for (int i = 0; i < text.Length; )
        {
            int skip = ParseSymbol(text, i);
            if (skip > 0)
            {
                sb.Append(text, i, skip);
                i += skip;
                continue;
            }
            char ch = text[i];
            if (ch == '\n')
            {
                if (lines >= lineLimit) { fits = false; break; }
                sb.Append(ch);
                ++lines;
                x = 0f;
                lineStart = sb.Length;
                lastSpace = -1;
                ++i;
                continue;
            }
            float w = ch < ' ' ? 0f : GetGlyphWidth(ch);
            if (x + w - spacingX > rectWidth && sb.Length > lineStart)
            {
                if (lines >= lineLimit) { fits = false; break; }
                ++lines;
                if (ch == ' ')
                {
                    // The space itself ends the line.
                    sb.Append('\n');
                    x = 0f;
                    lineStart = sb.Length;
                    lastSpace = -1;
                    ++i;
                    continue;
                }
                if (lastSpace > lineStart && !IsWide(ch))
                {
                    // Move the unfinished word down: the space becomes the line break.
                    sb[lastSpace] = '\n';
                    lineStart = lastSpace + 1;
                }
                else
                {
                    sb.Append('\n');
                    lineStart = sb.Length;
                }
                lastSpace = -1;
                x = MeasureLine(sb, lineStart);
            }
            if (ch == ' ') lastSpace = sb.Length;
            sb.Append(ch);
            x += w;
            ++i;
        }
        finalText = sb.ToString();
        return fits;
    }

    static float MeasureLine(StringBuilder sb, int start)
    {
        string s = sb.ToString(start, sb.Length - start);
        float x = 0f;
        for (int i = 0; i < s.Length; )
        {
            int skip = ParseSymbol(s, i);
            if (skip > 0) { i += skip; continue; }
            char ch = s[i++];
            if (ch >= ' ') x += GetGlyphWidth(ch);
        }
        return x;
    }
}
