/*
 * Shows the result of forging one piece of equipment: its icon, quality frame, colored name, up to
 * two base attribute lines and up to three advanced attributes. The static equipItem must be set
 * before opening, and the window closes itself when it is null. InitWindow hides every attribute
 * slot and starts InitWindowDetail, which reveals the advanced attributes one at a time. Until the
 * reveal ends, btnOK stays hidden and isShowFxing stays true, so neither bg1 nor btnOK can close
 * the window.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Text.RegularExpressions;
using UnityEngine;
using tortador;

//锻造结果窗口
public class HandleDaZaoCGWindow : WindowRoot
{
    /// <summary>
    /// Set by the caller before InitWindow(true). It is only read here and is never cleared.
    /// </summary>
    public static tortador.UEquip equipItem = null;

    TortaDorScollView m_JLScrollView = null;

    Transform icon = null;
    Transform quality = null;
    Transform itemName = null;
    Transform btnOK = null;

    //info面板上基础属性和进阶属性的Trans集合
    List<Transform> baseAttrTrans = null;
    List<Transform> advAttrTrans = null;

    /// <summary>
    /// True only while InitWindowDetail is running. Both close clicks check it.
    /// </summary>
    bool isShowFxing = false;

    protected override void CreateWindow()
    {
        base.CreateWindow();

        icon = GetTrans("icon");
        quality = GetTrans("quality");
        itemName = GetTrans("itemName");
        btnOK = GetTrans("btnOK");

        // Slot names are 1-based: baseAttr_1 and baseAttr_2, then advAttr_1 to advAttr_3.
        baseAttrTrans = new List<Transform>();
        for (int i = 1; i <= 2; i++)
        {
            baseAttrTrans.Add(GetTrans("baseAttr_" + i));
        }

        advAttrTrans = new List<Transform>();
        for (int i = 1; i <= 3; i++)
        {
            advAttrTrans.Add(GetTrans("advAttr_" + i));
        }
    }
    public override void InitWindow(bool open = true, int state = 1)
    {
        InitCamera(open, true, false, false, -1);
        base.InitWindow(open, state);

        if (open)
        {
            // A null item closes the window at once, and no coroutine starts.
            if (equipItem == null)
            {
                InitWindow(false);
                return;
            }
            for (int i = 0; i < baseAttrTrans.Count; i++)
			{
                SetActive(baseAttrTrans[i], false);
			}
            for (int j = 0; j < advAttrTrans.Count; j++)
            {
                SetActive(advAttrTrans[j], false);
			}
            
            StartCoroutine(InitWindowDetail());
        }
    }


    IEnumerator InitWindowDetail()
    {
       
        SetActive(btnOK, false);
        isShowFxing = true;

        // The equipment data is built from the item's ID, case ID and refine value. The name is
        // prefixed with the quality's color string.
        EquipData equipData = new EquipData(equipItem.equip_id, equipItem.case_id, equipItem.refine);
        LoadIcon(icon, equipData.m_tableData.icon);
        SetQulity(quality, equipData.m_tableData.quality);
        SetLabel(itemName, TortaDorString.LinkString(GetqulityColor(equipData.m_tableData.quality), equipData.m_tableData.name));

        // GetAttr ends every line with a newline, so the split leaves an empty last element. For
        // example, positive hp and attack give three elements, and both base slots are filled. A
        // third or later stat is never shown.
        string[] attrArr = Regex.Split(GetAttr(equipData), "\n", RegexOptions.IgnoreCase);
        int arrLen = attrArr.Length;
        for (int i = 0; i < baseAttrTrans.Count; i++)
        {
            Transform tempTrans = baseAttrTrans[i];
            if (i < arrLen)
            {
                SetActive(tempTrans, true);
                SetLabel(GetTrans(tempTrans, "labelAttr"), attrArr[i]);
            }
        }

        for (int i = 0; i < advAttrTrans.Count; i++)
        {
            Transform tempTrans = advAttrTrans[i];
            // If m_attrAdv is null or shorter than the slot index, that slot stays hidden and adds
            // no delay.
            if (equipData.m_attrAdv != null && equipData.m_attrAdv.Count > i)
            {
                SetActive(tempTrans, true);
                string tempStr = EquipSys.Instance.GetAttrAdvText(equipData.m_attrAdv[i], true, true);
                SetLabel(GetTrans(tempTrans, "labelAdvAttr"), tempStr);
                // Waits 0.4 seconds after each shown advanced attribute. For example, three
                // attributes take about 1.2 seconds before btnOK appears.
                yield return new WaitForSeconds(0.4f);
            }
        }
        SetActive(btnOK, true);
        isShowFxing = false;
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);
        if (gb == null)
            return;

        switch (gb.name)
        {
            case "bg1":
            {
                // Both close clicks are ignored while the reveal runs.
                if (!isShowFxing)
                {
                    InitWindow(false);
                }
            }
            break;
            case "btnOK":
            {
                if (!isShowFxing)
                {
                    InitWindow(false);
                }
            }
            break;
        }
    }

    /// <summary>
    /// Appends one line per stat in a fixed order: hp, attack, defense, magicDefense, crit, hit,
    /// dodge. Stats that are zero or below are skipped, and a null input gives an empty string.
    /// </summary>
    private string GetAttr(EquipData ed)
    {
        string ret = "";
        if (ed == null)
        {
            return ret;
        }
        ret = "";
        string newLine = "\n";
        if (ed.m_totalAttrNoAdv.hp > 0)
        {
            ret += TextData.GetText(1014, ": ", ed.m_totalAttrNoAdv.hp.ToString());
            ret += newLine;
        }
        if (ed.m_totalAttrNoAdv.attack > 0)
        {
            ret += TextData.GetText(1016, ": ", ed.m_totalAttrNoAdv.attack.ToString());//1016		攻击
            ret += newLine;
        }
        if (ed.m_totalAttrNoAdv.defense > 0)
        {
            ret += TextData.GetText(1018, ": ", ed.m_totalAttrNoAdv.defense.ToString());//1018		防御
            ret += newLine;
        }
        if (ed.m_totalAttrNoAdv.magicDefense > 0)
        {
            ret += TextData.GetText(1019, ": ", ed.m_totalAttrNoAdv.magicDefense.ToString());//1019		魔防
            ret += newLine;
        }
        if (ed.m_totalAttrNoAdv.crit > 0)
        {
            ret += TextData.GetText(1021, ": ", ed.m_totalAttrNoAdv.crit.ToString());//1021		暴击
            ret += newLine;
        }
        if (ed.m_totalAttrNoAdv.hit > 0)
        {
            ret += TextData.GetText(1020, ": ", ed.m_totalAttrNoAdv.hit.ToString());//1020		命中
            ret += newLine;
        }
        if (ed.m_totalAttrNoAdv.dodge > 0)
        {
            ret += TextData.GetText(1015, ": ", ed.m_totalAttrNoAdv.dodge.ToString());//1015		闪避
            ret += newLine;
        }
        return ret;
    }
}
