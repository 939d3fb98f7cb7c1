/*
 * Shows a scrollable list of a creature's nonzero attributes in a popup window. Callers fill the
 * static m_attr (for example through GetAttributeData), m_title and type, then open the window;
 * InitWindow closes it again at once if m_attr is null. On opening, SetAttributeShow picks the
 * footer text, InitAttributeShow maps each nonzero attribute index to a text key, and
 * ShowScrollView fills one row per mapped entry with the string from GetAttributeStr. The row
 * template is loaded in CreateWindow, and it is released together with the scroll view in
 * ClearMemory.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HandleAttributeWindow : WindowRoot
{
    /// <summary>
    /// The caller chooses this through the static type field. Only TYPE_WEAPON_MAIN and TYPE_Mount
    /// change the footer, and every other value hides it.
    /// </summary>
    public enum JumpType
    {
        TYPE_NONE,
        TYPE_Total,
        TYPE_Avatar,
        TYPE_Title,
        TYPE_WEAPON_MAIN,
        TYPE_Mount,
    }
    /// <summary>
    /// This is static, so it outlives each window. SetAttributeShow resets it to TYPE_NONE after
    /// every opening, so a caller must set it again before each opening that needs a footer.
    /// </summary>
    public static JumpType type = JumpType.TYPE_NONE;
    public static string m_title;
    /// <summary>
    /// Assign this before opening, because InitWindow closes the window when it is null. Its Values
    /// entries 0 to 14 are read by index.
    /// </summary>
    public static AttributeSet m_attr;
    private TortaDorScollView m_scrollView;
    private CScrollConstruct m_cscList;
    /// <summary>
    /// The row prefab is loaded once in CreateScrollView and handed to the scroll view as its item
    /// template.
    /// </summary>
    private GameObject m_attrObj;
    private int showItemIndex;
    private int m_showIndex = 0;
    private Dictionary<int, int> m_attributeDic = new Dictionary<int, int>(); //用于ShowScrollView中，记录每个属性的ID下标和属性名称的文本Key
    private Dictionary<int, int> m_attriIdList = new Dictionary<int, int>(); //用于ShowScrollView中，记录所有属性的显示顺序和ID下标
    private const int MaxAttrNum = 15;  //展示各属性，设计总共15个属性
    private const int MaxCommonAttrNum = 7;  //展示属性中的基础属性，设计总共7个基础属性
    private Vector2 m_attrScrollViewScale = new Vector2(0, 0);

    private const int NoneAttr = -1;   

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true);
        base.InitWindow(open, state);
        if (open)
        {
            if(m_attr == null)
            {
                // A null attribute set closes the window again, so no rows are built from it.
                InitWindow(false);
                return;
            }
            InitWindowDetail();
        }
    }

    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (m_scrollView != null)
        {
            m_scrollView.ClearAndDestoryFromMemory();
        }
        m_attrObj = null;
        // This releases the "attribute" instance loaded by CreateScrollView, so the next
        // CreateWindow has to load it again.
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, "attribute");
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        CreateScrollView();
    }

    /// <summary>
    /// The difference times 100 is rounded to the nearest integer by adding 0.5 before the cast
    /// truncates. For example, total 1.126 and original 1.0 give 12.6 + 0.5 = 13.1, which becomes
    /// 13.
    /// </summary>
    public static int GetAttrPercentValue(float totalValue,float orginValue)
    {
        return (int)((totalValue - orginValue) * 100 + 0.5f);
    }

    /// <summary>
    /// This truncates and does not round, so 0.155 gives 15.5 and then 15.
    /// </summary>
    public static int GetAttrFixedValue(float targetValue)
    {
        return (int)(targetValue * 100);
    }

    /// <summary>
    /// 获得属性值
    /// </summary>
    /// <param name="m_attr"></param>
    /// <param name="playerData"></param>
    public static void GetAttributeData(AttributeSet m_attr, CreatureData playerData, CreatureAttributeValueType type = CreatureAttributeValueType.Total)
    {
        // The first seven fields are cast straight to int. The next five are fractions that
        // GetAttrFixedValue turns into hundredths.
        m_attr.hp = (int)playerData.GetDoubleAttributeValue(CreatureAttributeType.MaxHP, type);
        m_attr.attack = (int)playerData.GetFloatAttributeValue(CreatureAttributeType.PhysicalAttack, type);
        m_attr.defense = (int)playerData.GetFloatAttributeValue(CreatureAttributeType.PhysicalDefense, type);
        m_attr.magicDefense = (int)playerData.GetFloatAttributeValue(CreatureAttributeType.MagicDefense, type);
        m_attr.dodge = (int)playerData.GetFloatAttributeValue(CreatureAttributeType.Dodge, type);
        m_attr.crit = (int)playerData.GetFloatAttributeValue(CreatureAttributeType.Crit, type);
        m_attr.hit = (int)playerData.GetFloatAttributeValue(CreatureAttributeType.Hit,type);
        m_attr.addDamage = GetAttrFixedValue(playerData.GetFloatAttributeValue(CreatureAttributeType.BuffDamageAdd,type));
        m_attr.reduceDamage = GetAttrFixedValue(playerData.GetFloatAttributeValue(CreatureAttributeType.BuffAttackedDamageAdd, type));
        m_attr.critRate = GetAttrFixedValue(playerData.GetFloatAttributeValue(CreatureAttributeType.CritRate, type));
        m_attr.dodgeRate = GetAttrFixedValue(playerData.GetFloatAttributeValue(CreatureAttributeType.DodgeRate, type));
        m_attr.hitRate = GetAttrFixedValue(playerData.GetFloatAttributeValue(CreatureAttributeType.BuffAddHitRate, type));
        // With Avatar values the last three fields keep whatever they held before the call.
        if (type == CreatureAttributeValueType.Avatar) return;
        // These three always compare Total with Original, whatever type was passed, so each holds
        // the bonus above the base in hundredths.
        m_attr.bloodReturnCoef = GetAttrPercentValue(playerData.GetFloatAttributeValue(CreatureAttributeType.BloodReturnCoef, CreatureAttributeValueType.Total), playerData.GetFloatAttributeValue(CreatureAttributeType.BloodReturnCoef, CreatureAttributeValueType.Original));
        m_attr.moveSpeedAdd = GetAttrPercentValue(playerData.GetFloatAttributeValue(CreatureAttributeType.MoveSpeedAdd, CreatureAttributeValueType.Total), playerData.GetFloatAttributeValue(CreatureAttributeType.MoveSpeedAdd, CreatureAttributeValueType.Original));
        m_attr.attackSpeedAdd = GetAttrPercentValue(playerData.GetFloatAttributeValue(CreatureAttributeType.AttackSpeedAdd, CreatureAttributeValueType.Total),playerData.GetFloatAttributeValue(CreatureAttributeType.AttackSpeedAdd, CreatureAttributeValueType.Original));
    }


    private void InitWindowDetail()
    {
        SetLabel(GetTrans("title_label"), "[d1ddec]" + m_title);
        SetAttributeShow(GetTrans("attr_node"));
        InitAttributeShow(m_attr);
        ShowScrollView(m_attr);
    }

    /// <summary>
    /// 特殊属性数值显示不同
    /// </summary>
    /// <param name="trans"></param>
    private void SetAttributeShow(Transform trans)
    {
        if (type == JumpType.TYPE_WEAPON_MAIN)
        {
            SetActive(GetTrans("bottom_text"), true);
            SetLabel(GetTrans("bottom_text"), TextData.GetText(107008));
        }
        else if (type == JumpType.TYPE_Mount)
        {
            SetActive(GetTrans("bottom_text"), true);
            SetLabel(GetTrans("bottom_text"), TextData.GetText(2000522));
        }
        else
        {
            SetActive(GetTrans("bottom_text"), false);
        }
        type = JumpType.TYPE_NONE;
    }


    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        if (gb == null) return;
        string name = gb.name;
        if (name == "closebtn")
        {
            InitWindow(false);
        }

    }

    private void CreateScrollView()
    {
        m_attrObj = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "attribute");
    }

    private void InitAttributeShow(AttributeSet attrSet)
    {
        // int.TryParse sets this to 0 when the looked-up text is not a number, and that gives key
        // 103040.
        int attriNmae = 0;
        int rowIndex = 0;
        m_attributeDic.Clear();
        m_attriIdList.Clear();
        // Zero values are skipped, so rowIndex counts only the rows that are shown. For example,
        // nonzero values at indices 0, 3 and 9 give rows 0, 1 and 2 mapped to indices 0, 3 and 9.
        for (int i = 0; i < MaxAttrNum; i++)
        {
            if (i < 7)
            {
                if (attrSet.Values[i] != 0)
                {
                    // A base attribute's name key is read indirectly: the text at 103032 + i is
                    // parsed as a number and added to 103040.
                    int.TryParse(TextData.GetText(103032 + i), out attriNmae);
                    m_attributeDic.Add(i, 103040 + attriNmae);//属性ID对应插叙Key
                    m_attriIdList.Add(rowIndex, i);
                    rowIndex++;
                }
            }
            else
            {
                if (attrSet.Values[i] != 0)
                {
                    int key = i - 7;
                    // Indices 7 and up use consecutive keys starting at 181000, so index 9 maps to
                    // 181002.
                    m_attributeDic.Add(i, 181000 + key);
                    m_attriIdList.Add(rowIndex, i);
                    rowIndex++;
                }
            }
        }
    }

    private void ShowScrollView(AttributeSet attr)
    {
        // The scroll view is built once and reused on later openings, and only the row count
        // changes.
        if (m_scrollView == null)
        {
            m_scrollView = new TortaDorScollView(GetTrans("scroll_view_root"),m_attrObj,m_attrScrollViewScale, ScrollViewDirection.SVD_Vertical,1);
            m_scrollView.m_hasShowd = false;
        }
        // This asks for as many rows as there are mapped attributes. Rows are then filled in the
        // dictionary's enumeration order.
        List<Transform> modelList = m_scrollView.GetScrollView(m_attributeDic.Count);

        int i = 0;
        foreach (KeyValuePair<int, int> v in m_attributeDic)
        {
            SetLabel(GetTrans(modelList[i], "content"), GetAttributeStr(v.Key));
            SetActive(GetTrans(modelList[i], "line"), true);
            i++;
        }

    }

    private string GetAttributeStr(int index)
    {
        // Both branches put "+" in front of the value.
        string str = "+";
        // Indices 7 and up get a "%" suffix, which is joined on through LinkString.
        if (index >= 7)
        {
            string m_aStr = m_attr.Values[index].ToString();
            // When the text holds a minus sign, its first character is dropped and any further
            // minus becomes a plus, so "-12" goes on as "12".
            if (m_aStr.Contains("-"))
            {
                m_aStr = m_aStr.Substring(1, m_aStr.Length - 1);
                m_aStr = m_aStr.Replace("-", "+");
            }
            str = TortaDorString.LinkString(str, m_aStr, "%");
        }
        else
        {
            str = str + m_attr.Values[index];
        }
        // The name comes from the key stored for this index, so the index must be present in
        // m_attributeDic, which holds only nonzero attributes.
        str = "[d1ddec]" + TextData.GetText(m_attributeDic[index]) + ":   [19d42b] " + str;
        return str;
    }
}
