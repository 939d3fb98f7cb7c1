using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Static helpers over NGUI widgets shared by windows and systems: finding children by name,
/// showing them, setting label text, sprites, icons, fill bars, VIP badges, quality colours, and
/// the model stand and weapon effects of the UI player models. GetTrans also extends Transform:
/// trans.GetTrans("name").
/// </summary>
public static class TortaDorUITools
{
    private static readonly string[] ms_qualityColor = new string[]
    {
        "[ffffff]", "[ffffff]", "[4be432]", "[3fa7ff]", "[d14cff]", "[ff9c00]", "[ff3a3a]", "[ffe400]",
    };

    /// <summary>
    /// Number of plus levels each card quality has (advance levels per quality step).
    /// </summary>
    private const int CARD_ADV_PER_QUALITY = 4;

    /// <summary>
    /// The descendant of parent named name, searched depth first (inactive ones included); parent
    /// itself when it has that name. Null when parent is null, the name is empty (no object is named so) or
    /// nothing matches.
    /// </summary>
    public static Transform GetTrans(this Transform parent, string name)
    {
        if (parent == null || string.IsNullOrEmpty(name))
        {
            return null;
        }
        Transform child = parent.Find(name);
        if (child != null)
        {
            return child;
        }
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform found = GetTrans(parent.GetChild(i), name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    public static void SetActive(Transform trans, bool active)
    {
        if (trans != null && trans.gameObject.activeSelf != active)
        {
            trans.gameObject.SetActive(active);
        }
    }

    public static void SetLabel(Transform trans, string text)
    {
        if (trans == null)
        {
            return;
        }
        UILabel label = trans.GetComponent<UILabel>();
        if (label != null)
        {
            label.text = text;
        }
    }

    public static void SetLabel(Transform trans, int num)
    {
        SetLabel(trans, num.ToString());
    }

    public static void SetSprite(Transform trans, string spriteName)
    {
        if (trans == null)
        {
            return;
        }
        UISprite sprite = trans.GetComponent<UISprite>();
        if (sprite != null)
        {
            sprite.spriteName = spriteName;
        }
    }

    /// <summary>
    /// An icon: the sprite named icon when the widget is a sprite, else the texture loaded under
    /// that name for a UITexture.
    /// </summary>
    public static void LoadIcon(Transform trans, string icon)
    {
        if (trans == null || string.IsNullOrEmpty(icon))
        {
            return;
        }
        UISprite sprite = trans.GetComponent<UISprite>();
        if (sprite != null)
        {
            sprite.spriteName = icon;
            return;
        }
        UITexture texture = trans.GetComponent<UITexture>();
        if (texture != null)
        {
            texture.mainTexture = ResourceMgr.InitAsset(RessType.RT_UIItem, icon) as Texture;
        }
    }

    /// <summary>
    /// Fill amount (0 to 1) of a filled sprite, or the value of a slider.
    /// </summary>
    public static void SetFillSprite(Transform trans, float fill)
    {
        if (trans == null)
        {
            return;
        }
        fill = Mathf.Clamp01(fill);
        UISprite sprite = trans.GetComponent<UISprite>();
        if (sprite != null)
        {
            sprite.fillAmount = fill;
            return;
        }
        UISlider slider = trans.GetComponent<UISlider>();
        if (slider != null)
        {
            slider.value = fill;
        }
    }

    /// <summary>
    /// The VIP badge: its "num" label shows the level; hidden at level 0 unless showZero.
    /// </summary>
    public static void SetVipTrans(Transform trans, int vipLevel, bool showZero = false)
    {
        if (trans == null)
        {
            return;
        }
        bool show = vipLevel > 0 || showZero;
        SetActive(trans, show);
        if (!show)
        {
            return;
        }
        Transform labelTrans = GetTrans(trans, "num");
        if (labelTrans == null)
        {
            labelTrans = GetTrans(trans, "label");
        }
        SetLabel(labelTrans != null ? labelTrans : trans, vipLevel.ToString());
    }

    /// <summary>
    /// Text of a 3D TextMesh name plate; optionally shown, and coloured for the player's own.
    /// </summary>
    public static void SetTextMesh(Transform trans, string text, bool active, bool keepColor, bool isSelf)
    {
        if (trans == null)
        {
            return;
        }
        SetActive(trans, active);
        TextMesh mesh = trans.GetComponent<TextMesh>();
        if (mesh == null)
        {
            return;
        }
        mesh.text = text;
        if (!keepColor)
        {
            mesh.color = isSelf ? HexToColor("4be432") : Color.white;
        }
    }

    /// <summary>
    /// NGUI colour tag of an item quality.
    /// </summary>
    public static string GetQualityColor(int quality)
    {
        if (quality < 0)
        {
            quality = 0;
        }
        if (quality >= ms_qualityColor.Length)
        {
            quality = ms_qualityColor.Length - 1;
        }
        return ms_qualityColor[quality];
    }

    /// <summary>
    /// Colour of "rrggbb" or "rrggbbaa", with or without NGUI's brackets or a leading '#'.
    /// </summary>
    public static Color HexToColor(string hex)
    {
        if (string.IsNullOrEmpty(hex))
        {
            return Color.white;
        }
        hex = hex.Trim().TrimStart('[', '#').TrimEnd(']');
        if (hex.Length < 6)
        {
            return Color.white;
        }
        float r = System.Convert.ToInt32(hex.Substring(0, 2), 16) / 255f;
        float g = System.Convert.ToInt32(hex.Substring(2, 2), 16) / 255f;
        float b = System.Convert.ToInt32(hex.Substring(4, 2), 16) / 255f;
        float a = hex.Length >= 8 ? System.Convert.ToInt32(hex.Substring(6, 2), 16) / 255f : 1f;
        return new Color(r, g, b, a);
    }

    public static Color GetColorByStr(string colorStr)
    {
        return HexToColor(colorStr);
    }

    /// <summary>
    /// Quality (x) and plus level (y) of a card's advance level: every quality has four plus
    /// levels, 0 to 3, and the first quality is 1.
    /// </summary>
    public static Vector2 GetCardQualityByAdvLevel(int advLevel)
    {
        if (advLevel < 0)
        {
            advLevel = 0;
        }
        return new Vector2(advLevel / CARD_ADV_PER_QUALITY + 1, advLevel % CARD_ADV_PER_QUALITY);
    }

    public static Vector2 GetQualityByAdvLevel(int advLevel)
    {
        return GetCardQualityByAdvLevel(advLevel);
    }

    /// <summary>
    /// The rectangle (in its parent's space) a widget covers.
    /// </summary>
    public static Rect GetRect(Transform trans)
    {
        if (trans == null)
        {
            return new Rect();
        }
        UIWidget widget = trans.GetComponent<UIWidget>();
        Vector3 pos = trans.localPosition;
        if (widget == null)
        {
            return new Rect(pos.x, pos.y, 0f, 0f);
        }
        float w = widget.width;
        float h = widget.height;
        Vector2 pivot = widget.pivotOffset;
        return new Rect(pos.x - pivot.x * w, pos.y - pivot.y * h, w, h);
    }

    /// <summary>
    /// Moves a popup list so its top sits at y.
    /// </summary>
    public static void SetPopupPos(Transform trans, float y)
    {
        if (trans == null)
        {
            return;
        }
        Vector3 pos = trans.localPosition;
        trans.localPosition = new Vector3(pos.x, y, pos.z);
    }

    /// <summary>
    /// Shows an item's gem icon only for a known item; false when there is none.
    /// </summary>
    public static bool CheckGemIsCanShow(Transform trans, zenrelin.ResItem item, bool showIcon = true, Transform iconTrans = null)
    {
        bool canShow = trans != null && item != null;
        if (iconTrans != null)
        {
            SetActive(iconTrans, canShow || !showIcon);
        }
        return canShow;
    }

    /// <summary>
    /// The non-zero buff values, one per line ("name +value", rates as percents).
    /// </summary>
    public static string GetBuffAttributeShowStr(CBuffAttrCalculate.CBuffAttrTable table, bool newLine)
    {
        if (table == null)
        {
            return "";
        }
        StringBuilder sb = new StringBuilder();
        string sep = newLine ? "\n" : " ";
        AppendAttr(sb, sep, "生命", table.m_maxHP, false);
        AppendAttr(sb, sep, "攻击", table.m_attack, false);
        AppendAttr(sb, sep, "物防", table.m_defense, false);
        AppendAttr(sb, sep, "法防", table.m_magicDefense, false);
        AppendAttr(sb, sep, "命中", table.m_hit, false);
        AppendAttr(sb, sep, "闪避", table.m_dodge, false);
        AppendAttr(sb, sep, "暴击", table.m_crit, false);
        AppendAttr(sb, sep, "暴击率", table.m_critRate, true);
        AppendAttr(sb, sep, "生命加成", table.m_maxHPRate, true);
        AppendAttr(sb, sep, "防御加成", table.m_defenseRate, true);
        AppendAttr(sb, sep, "法防加成", table.m_magicDefenseRate, true);
        AppendAttr(sb, sep, "移动速度", table.m_moveSpeedRate, true);
        return sb.ToString();
    }

    private static void AppendAttr(StringBuilder sb, string sep, string name, double value, bool rate)
    {
        if (value == 0)
        {
            return;
        }
        if (sb.Length > 0)
        {
            sb.Append(sep);
        }
        sb.Append(name).Append(" +");
        sb.Append(rate ? TortaDorString.LinkString((value * 100).ToString("0.#"), "%") : ((long)value).ToString());
    }

    /// <summary>
    /// The guild announcement window, when loaded.
    /// </summary>
    public static HandleGuildAnnounceWindow GetGuildAnnounceWindow()
    {
        return TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_announce_ui_window, "") as HandleGuildAnnounceWindow;
    }

    /// <summary>
    /// True for a model whose animator is swapped for the UI one (a monster model path, as
    /// opposed to a player model).
    /// </summary>
    public static bool IsNeedChangeAnimator(string modelPath)
    {
        return !string.IsNullOrEmpty(modelPath) && modelPath.ToLower().Contains("monster");
    }

    /// <summary>
    /// The lowest star among the player's worn equipment, from the main slots up to the secondary
    /// weapon (0 when a slot is empty).
    /// </summary>
    public static int GetAllEquipMinStarLevel()
    {
        List<EquipData> equips = new List<EquipData>();
        for (int i = 1; i <= (int)EquipPos.SecondaryWeapon; ++i)
        {
            equips.Add(EquipSys.Instance.GetEquipedEquip(i));
        }
        return getAllEquipMinStarLevel(equips);
    }

    /// <summary>
    /// The lowest table star among the equipment given (0 for none or an empty slot).
    /// </summary>
    public static int getAllEquipMinStarLevel(List<EquipData> equips)
    {
        if (equips == null || equips.Count == 0)
        {
            return 0;
        }
        int min = int.MaxValue;
        for (int i = 0; i < equips.Count; i++)
        {
            if (equips[i] == null || equips[i].m_tableData == null)
            {
                return 0;
            }
            min = Mathf.Min(min, equips[i].m_tableData.star);
        }
        return min == int.MaxValue ? 0 : min;
    }

    /// <summary>
    /// Weapon effects under a weapon node appear from the star level they are named for
    /// ("fx_star3" from 3 stars).
    /// </summary>
    public static void ShowWeaponEffectActive(Transform weaponNode, int minStarLevel)
    {
        if (weaponNode == null)
        {
            return;
        }
        ParticleSystem[] particles = weaponNode.GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < particles.Length; i++)
        {
            int need = StarOfName(particles[i].name);
            particles[i].gameObject.SetActive(minStarLevel >= need);
        }
    }

    private static int StarOfName(string name)
    {
        int need = 0;
        for (int i = name.Length - 1; i >= 0 && char.IsDigit(name[i]); i--)
        {
            need = (name[i] - '0') * (int)Mathf.Pow(10, name.Length - 1 - i) + need;
        }
        return need;
    }

    /// <summary>
    /// Puts the equipment-suit effect of minStarLevel under the model (only from 1 star).
    /// </summary>
    public static void AddSuitFxToPlayerModel(Transform model, Transform root, int minStarLevel, bool isSelf = false, bool show = true)
    {
        if (model == null)
        {
            return;
        }
        Transform old = GetTrans(model, "fx_suit");
        if (old != null)
        {
            Object.Destroy(old.gameObject);
        }
        if (!show || minStarLevel <= 0)
        {
            return;
        }
        GameObject fx = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, TortaDorString.LinkString("fx_suit_", minStarLevel), RessStorgeType.RST_Never, false, null) as GameObject;
        if (fx == null)
        {
            return;
        }
        fx.name = "fx_suit";
        fx.transform.parent = model;
        fx.transform.localPosition = Vector3.zero;
        fx.transform.localScale = Vector3.one;
        if (root != null)
        {
            TortaDorTools.SetLayerRecursive(fx.transform, root.gameObject.layer);
        }
    }

    /// <summary>
    /// Shows the stand (lotus platform) under a UI model.
    /// </summary>
    public static void ShowUIModelStand(Transform model)
    {
        Transform stand = GetTrans(model, "lianhuatai");
        SetActive(stand, true);
    }

    public static void SetWeaponParticleScale(GameObject weapon, Vector3 scale)
    {
        if (weapon == null)
        {
            return;
        }
        ParticleSystem[] particles = weapon.GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < particles.Length; i++)
        {
            particles[i].transform.localScale = scale;
        }
    }

    public static void HideWeaponParticle(GameObject weapon, bool show)
    {
        if (weapon == null)
        {
            return;
        }
        ParticleSystem[] particles = weapon.GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < particles.Length; i++)
        {
            particles[i].gameObject.SetActive(show);
        }
    }
}
