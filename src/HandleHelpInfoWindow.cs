/*
 * Callers set the three static fields before opening. InitWindow reads them into the labels only
 * at that moment, so a change made while the box is open shows only at the next opening. Both the
 * close button and the background close the box.
 */
using UnityEngine;

/// <summary>
/// The help text box (helpInfo_ui_window): m_title over m_content, aligned by m_align. The values
/// are reset on close (alignment back to centre).
/// </summary>
public class HandleHelpInfoWindow : WindowRoot
{
    public enum AlignType
    {
        Center = 0,
        Left = 1,
        Right = 2,
    }

    public static string m_title = "";
    public static string m_content = "";
    public static AlignType m_align = AlignType.Center;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            SetLabel(GetTrans("title"), m_title);
            Transform contentTrans = GetTrans("content");
            SetLabel(contentTrans, m_content);
            // When the content node or its UILabel is absent, the alignment step is skipped.
            UILabel label = contentTrans != null ? contentTrans.GetComponent<UILabel>() : null;
            if (label != null)
            {
                // Any value other than Left or Right, including an out-of-range cast, falls back
                // to centre.
                label.alignment = m_align == AlignType.Left ? NGUIText.Alignment.Left
                    : (m_align == AlignType.Right ? NGUIText.Alignment.Right : NGUIText.Alignment.Center);
            }
        }
        else
        {
            m_title = "";
            m_content = "";
            m_align = AlignType.Center;
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            case "closeBtn":
            case "bg_blk":
                InitWindow(false, 0);
                break;
        }
    }
}
