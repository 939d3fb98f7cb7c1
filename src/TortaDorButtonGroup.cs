using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tab buttons under one root that behave as a group: clicking one marks it selected (its
/// "select" child shown, "normal" hidden) and the others not. With findDeep the buttons are looked
/// up again on every click among the root's descendants (for buttons made later, as in a scroll
/// view); otherwise they are the root's children when the group is made.
/// </summary>
public class TortaDorButtonGroup
{
    private Transform m_rootTrans;
    private bool m_findDeep;
    private bool m_playSound;
    private List<Transform> m_buttons = new List<Transform>();
    private Transform m_lastClick;

    public TortaDorButtonGroup(Transform rootTrans, bool findDeep = false, bool playSound = true)
    {
        m_rootTrans = rootTrans;
        m_findDeep = findDeep;
        m_playSound = playSound;
        CollectButtons();
    }

    private void CollectButtons()
    {
        m_buttons.Clear();
        if (m_rootTrans == null)
        {
            return;
        }
        if (m_findDeep)
        {
            Collider[] colliders = m_rootTrans.GetComponentsInChildren<Collider>(true);
            for (int i = 0; i < colliders.Length; i++)
            {
                m_buttons.Add(colliders[i].transform);
            }
        }
        else
        {
            for (int i = 0; i < m_rootTrans.childCount; i++)
            {
                m_buttons.Add(m_rootTrans.GetChild(i));
            }
        }
    }

    /// <summary>
    /// Selects btn. False (nothing done) when it is already the selected one, unless force.
    /// </summary>
    public bool ClickButton(Transform btn, bool force = false)
    {
        if (btn == null)
        {
            return false;
        }
        if (btn == m_lastClick && !force)
        {
            return false;
        }
        if (m_findDeep || !m_buttons.Contains(btn))
        {
            CollectButtons();
            if (!m_buttons.Contains(btn))
            {
                m_buttons.Add(btn);
            }
        }
        for (int i = 0; i < m_buttons.Count; i++)
        {
            if (m_buttons[i] != null)
            {
                SetSelected(m_buttons[i], m_buttons[i] == btn);
            }
        }
        if (m_playSound && m_lastClick != null && m_lastClick != btn && SoundManager.instance != null)
        {
            SoundManager.instance.PlaySounds(EnumUISounds.ES_UI_Turn_Page_1);
        }
        m_lastClick = btn;
        return true;
    }

    public Transform GetLastClick()
    {
        return m_lastClick;
    }

    private static void SetSelected(Transform btn, bool selected)
    {
        Transform select = TortaDorUITools.GetTrans(btn, "select");
        Transform normal = TortaDorUITools.GetTrans(btn, "normal");
        TortaDorUITools.SetActive(select, selected);
        TortaDorUITools.SetActive(normal, !selected);
    }
}
