/*
 * Shows the result popup after a weapon, card, equip or wing advances or gains quality. It pairs a
 * before icon ("IconIcon") with an after icon ("upIcon") and shows up to three stat rows
 * ("LabelWidget1" to "LabelWidget3"). InitWindow(true, state) records the state, picks a title
 * sprite and routes to one branch per kind, and each kind reads its data from a different shared
 * source: OrnamentWindow.m_weapon, the UI temp data pool, the two static EquipData fields here, or
 * CClothesSys. CreateWindow caches the title effect mesh and its starting texture, and the
 * branches then swap that material's texture in a coroutine at the end of the frame. Closing
 * through either button calls InitWindow(false), which for state 2 schedules a suit activation
 * check half a second later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using zenrelin;
using UnityEngine;

public class HandleEquipAdvUpWindow : WindowRoot

{
    /// <summary>Open states for an equip's quality-up (升品) and advance (进阶) result.</summary>
    public enum EquipAdvType
    {
        EquipJinji = HandleEquipState.HS_EquipAdvUp,
        EquipShengPin = HandleEquipState.HS_PropertyQualityUp,
    }

	/// <summary>
	/// Last state passed to InitWindowDetail, kept after opening so the close path in InitWindow
	/// and DelayDisableLabel can test it; it starts at 0, which matches none of the values they
	/// check.
	/// </summary>
	private int m_state = 0;
    /// <summary>
    /// Equip shown on the left before the change. It must be set before opening with any of the
    /// four equip states, since InitWindowDetail reads it with no null check; being static, it
    /// keeps its value across openings.
    /// </summary>
    public static EquipData m_JXBeforeEquip;
    /// <summary>
    /// Equip shown on the right after the change; same precondition as m_JXBeforeEquip.
    /// </summary>
    public static EquipData m_JXAfterEquip;
    /// <summary>
    /// Texture the title effect material had when the window was built, read once in CreateWindow;
    /// the weapon, card and wing states put it back, undoing an equip opening's swap to the
    /// fx_juexingchenggong texture.
    /// </summary>
    private Texture m_shengjieText = null;
    /// <summary>
    /// Mesh under the title effect whose first material's main texture is read and replaced; when
    /// the node is missing it stays null and every texture step does nothing.
    /// </summary>
    private Transform m_shengjieTrans = null;
	/// <summary>
	/// Opening runs the base class and then hands all filling to InitWindowDetail; closing only
	/// schedules the suit check below.
	/// </summary>
	public override void InitWindow(bool open = true, int state = 0)
	{
        InitCamera(open);

		base.InitWindow(open, state);
		if (open)
		{
			InitWindowDetail(state);
        }
        else
        {
            // 如果通知一个装备已激活后才通知其他的，有可能出现激活多个的情况，因此通知推迟到最后
            if (m_state == 2)
            {
                // m_state still holds the state of the last opening here, so the test reflects
                // what this window just showed; the check itself runs 0.5 seconds later through
                // the timer system.
                TimerSys.Instance.AddTimerEventByLeftTime(() =>
                {
                    EquipSys.Instance.CheckNeedShowSuitActive();
                }, 0.5f);
            }
        }
	}

    /// <summary>
    /// Caches the title mesh and its texture after base creation; this has to happen before any
    /// equip opening swaps the texture, or m_shengjieText would capture the swapped one instead of
    /// the original.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        // A path that does not match the effect hierarchy leaves m_shengjieTrans null, which
        // silently disables every later texture change.
        m_shengjieTrans = GetTrans("fx_shengji_zhugong/fx_shengji_zhugong_01/fx_shengji_zhugong_01/shengjie_chenggong/title");
        SetShengJieText();
    }

    /// <summary>
    /// Stores the main texture of the renderer's first material in m_shengjieText, leaving it null
    /// when the node or renderer is missing. In Unity, Renderer.materials gives this renderer its
    /// own material instances, so later SetTexture calls affect only this mesh.
    /// </summary>
    private void SetShengJieText()
    {
        if (m_shengjieTrans == null)
        {
            return;
        }
        MeshRenderer floatRenderer = m_shengjieTrans.GetComponent<MeshRenderer>();
        if (floatRenderer != null)
        {
            var mats = floatRenderer.materials;
            if (mats != null)
            {
                m_shengjieText = mats[0].GetTexture("_MainTex");
            }
        }
    }

    /// <summary>
    /// CheckBtnCanClick runs before the base handler, so a rejected click reaches neither; the
    /// confirm button and the background both close the window the same way.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
	{
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);
		if(gb == null)
		{
			return;
		}
		switch(gb.name)
		{
			case "Btn":
			case "bgBtn":
			{
				// Closing goes through InitWindow(false) so that the delayed suit check for state
				// 2 still runs.
				InitWindow(false);
				break;
			}
		}
    }

	/// <summary>
	/// 隐藏下方指引文字
	/// </summary>
	IEnumerator DelayDisableLabel()
	{
		// Waits two seconds of scaled time, then hides LabelWidget3 only for states 2, 4 and 8;
		// m_state is read after the wait, so a reopening during it decides with the new state.
		yield return new WaitForSeconds(2);
		Transform label = GetTrans("LabelWidget3");
		if(m_state == 2 || m_state == 4 || m_state == 8)
		{
			SetActive(label, false);
		}
	}

	/// <summary>
	/// Sets m_state and the title first, then reactivates LabelWidget2 and LabelWidget3 with all
	/// their children, because SetEquipLabel and InitWingPP may have hidden them in an earlier
	/// opening; the branches below then hide what they do not need.
	/// </summary>
	private void InitWindowDetail(int state)
	{
		m_state = state;
		SetTitleSprite(state);

		SetAllActive(GetTrans("LabelWidget2"), true);
		SetAllActive(GetTrans("LabelWidget3"), true);

		// Weapon advance and weapon info share this path: the left side is
		// OrnamentWindow.m_weapon, which must be set before opening, and the right is a fresh
		// instance with the same equip id at level + 1.
		if (state == HandleEquipState.HS_WeaponAdvUp || state == HandleEquipState.HS_WeaponInfo)//武器突破
		{
			Weapon currWeapon = OrnamentWindow.m_weapon;
			Weapon upWeapon = Weapon.CreateInstance(currWeapon.ID.equip, currWeapon.ID.level + 1);

			SetSprite(GetTrans("picdes").Find("IconIcon").Find("EquipOne"), currWeapon.icon);
			SetQulity(GetTrans("picdes").Find("IconIcon").Find("square"), currWeapon.qualityid);
			SetSprite(GetTrans("picdes").Find("upIcon").Find("EquipOne"), upWeapon.icon);
			SetQulity(GetTrans("picdes").Find("upIcon").Find("square"), upWeapon.qualityid);

			// Weapons show no pinjie badge, so it is hidden on both icons.
			SetActive(GetTrans(GetTrans("IconIcon"), "pinjie"), false);
			SetActive(GetTrans(GetTrans("upIcon"), "pinjie"), false);

			SetWeaponLabel(currWeapon, upWeapon);

            // Puts back the title texture captured in CreateWindow, undoing a swap made by an
            // earlier equip opening.
            StartCoroutine(YieldSetMaterial(m_shengjieText));
        }
        else if (state == HandleEquipState.HS_CardAdvUp)
		{
            // The as-cast yields null when the pooled object is not a CCard, and InitIcon and
            // InitPP then use m_currentCard without a null check.
            m_currentCard = UITempDataPool.GetData(EnumUITempData.ETD_CardSelect) as CCardSys.CCard;
            InitIcon();
			InitPP();
            StartCoroutine(YieldSetMaterial(m_shengjieText));
        }
		else if(state == HandleEquipState.HS_EquipAdvUp || state == HandleEquipState.HS_MountEquipAdvUp
            || state == HandleEquipState.HS_PropertyAdvUp || state == HandleEquipState.HS_PropertyQualityUp)//装备突破
		{
			// Equip, mount equip, property advance and property quality-up share this path; plus
			// marks are hidden and all values come from the two static EquipData fields.
			SetActive(GetTrans(GetTrans("IconIcon"), "plus"), false);
			SetActive(GetTrans(GetTrans("upIcon"), "plus"), false);

			EquipData beforeData = HandleEquipAdvUpWindow.m_JXBeforeEquip;
			EquipData afterData = HandleEquipAdvUpWindow.m_JXAfterEquip;

			SetSprite(GetTrans("picdes").Find("IconIcon").Find("EquipOne"), beforeData.m_tableData.icon);
            // Mount equips take their frame quality from the instance's m_mountEquipQuality
            // instead of the table quality; SetEquipLabel applies the same rule to the name color.
            if (beforeData.m_tableData.type == (int)EEquipType.ET_MountEquip)
            {
                SetQulity(GetTrans("picdes").Find("IconIcon").Find("square"), beforeData.m_mountEquipQuality);
            }
            else
            {
                SetQulity(GetTrans("picdes").Find("IconIcon").Find("square"), beforeData.m_tableData.quality);
            }
			
			SetSprite(GetTrans("picdes").Find("upIcon").Find("EquipOne"), afterData.m_tableData.icon);
            if (afterData.m_tableData.type == (int)EEquipType.ET_MountEquip)
            {
                SetQulity(GetTrans("picdes").Find("upIcon").Find("square"), afterData.m_mountEquipQuality);
            }
            else
            {
                SetQulity(GetTrans("picdes").Find("upIcon").Find("square"), afterData.m_tableData.quality);
            }
            // Star labels are switched on explicitly because the weapon and wing paths hide them
            // and active states persist between openings; the text uses each side's table star
            // value.
            SetActive(GetTrans(GetTrans("IconIcon"), "starLv"), true);
            SetLabel(GetTrans(GetTrans("IconIcon"), "starLv"), GetEquipStarText(beforeData.m_tableData.star));
            SetActive(GetTrans(GetTrans("upIcon"), "starLv"), true);
            SetLabel(GetTrans(GetTrans("upIcon"), "starLv"), GetEquipStarText(afterData.m_tableData.star));

            SetEquipLabel(beforeData, afterData);

			// The pinjie badge reflects each side's m_promotionLv; the weapon, card and wing paths
			// hide it, so this path sets it on every opening.
			SetEquipPinJie(GetTrans(GetTrans("IconIcon"), "pinjie"), beforeData.m_promotionLv);
			SetEquipPinJie(GetTrans(GetTrans("upIcon"), "pinjie"), afterData.m_promotionLv);

            // Loads the equip result texture with RessStorgeType.RST_Never; if loading gives null
            // the method returns here and the title mesh keeps whatever texture it already had.
            Texture fxTexture = ResourceMgr.InitAsset(RessType.RT_UIItem, "fx_juexingchenggong", RessStorgeType.RST_Never) as Texture;
            if (null == fxTexture)
            {
                return;
            }
            StartCoroutine(YieldSetMaterial(fxTexture));
        }
        else if (state == HandleEquipState.HS_WingAdvUp)//战翼突破
        {
            // InitWingIcon may return early when no next wing item exists, yet the texture restore
            // below still runs.
            InitWingIcon();
            StartCoroutine(YieldSetMaterial(m_shengjieText));
        }
    }

    /// <summary>
    /// Card advance, wing advance, wing info and weapon info use jinjiechenggong, property
    /// quality-up uses shengpinchenggong, and every other state, including equip and weapon
    /// advance, keeps the default juexingchenggong.
    /// </summary>
    private void SetTitleSprite(int state)
    {
        string spriteName = "juexingchenggong";
        switch (state)
        {
            case HandleEquipState.HS_CardAdvUp:
            case HandleEquipState.HS_WingAdvUp:
            case HandleEquipState.HS_WingInfo:
            case HandleEquipState.HS_WeaponInfo:
                spriteName = "jinjiechenggong";
                break;
            case HandleEquipState.HS_PropertyQualityUp:
                spriteName = "shengpinchenggong";
                break;
        }
        TortaDorUITools.LoadIcon(GetTrans("title"), spriteName);
    }

    /// <summary>
    /// Applies the texture at the end of the current frame rather than at once; a missing mesh,
    /// renderer or null texture leaves the material unchanged.
    /// </summary>
    IEnumerator YieldSetMaterial(Texture texture)
    {
        yield return new WaitForEndOfFrame();
        if (m_shengjieTrans != null)
        {
            MeshRenderer floatRenderer = m_shengjieTrans.GetComponent<MeshRenderer>();
            if (floatRenderer != null)
            {
                var mats = floatRenderer.materials;
                if (mats != null && texture != null)
                {
                    mats[0].SetTexture("_MainTex", texture);
                }
            }
        }
    }

    /// <summary>
    /// Fills stat rows for a weapon and its next level, then the level row. Stats are tried in the
    /// fixed order hp, attack, defense, magic defense, hit, dodge, crit, and only those nonzero on
    /// the current weapon are written.
    /// </summary>
    private void SetWeaponLabel(Weapon weapon, Weapon upweapon)
	{
		// Star and plus nodes are hidden on both icons; the equip and card paths switch them back
		// on for their own openings.
		SetActive(GetTrans(GetTrans("IconIcon"), "starLv"), false);
		SetActive(GetTrans(GetTrans("IconIcon"), "plus"), false);

		SetActive(GetTrans(GetTrans("upIcon"), "starLv"), false);
		SetActive(GetTrans(GetTrans("upIcon"), "plus"), false);

		Transform labelTran1 = GetTrans("LabelWidget1");
		Transform labelTran2 = GetTrans("LabelWidget2");
		Transform labelTran3 = GetTrans("LabelWidget3");

		// Only the first two rows take stats; LabelWidget3 is kept for the level row at the end.
		List<Transform> labelTrans = new List<Transform>{};
		labelTrans.Add(labelTran1);
		labelTrans.Add(labelTran2);

		// Row cursor that starts at 0 and stops at 1. After each written stat it advances if still
		// below 1 and activates the row it then points to. Example: hp 100 and attack 20 nonzero,
		// the rest zero: hp goes to LabelWidget1, LabelWidget2 is activated, attack goes to
		// LabelWidget2; any further nonzero stat is also written to LabelWidget2, so the last one
		// in the order ends up there.
		int labelTranAcvtiveIndex = 0;

		Transform label = labelTrans[labelTranAcvtiveIndex];

		if (weapon.hp != 0)
		{
			// Row names come from ResTextList entries by id with a colon appended.
			SetLabel(GetTrans(label, "ppName"), (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1063) as ResText).text + ":");//"生   命:");
			SetLabel(GetTrans(label, "pre"), weapon.hp);
			SetLabel(GetTrans(label, "now"), upweapon.hp);

			if (labelTranAcvtiveIndex < 1)
			{
				label = labelTrans[++labelTranAcvtiveIndex];
			}
			SetActive(label, true);
		}
		if (weapon.attack != 0)
		{
			SetLabel(GetTrans(label, "ppName"), (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1103) as ResText).text + ":");//"攻   击:");
			SetLabel(GetTrans(label, "pre"), weapon.attack);
			SetLabel(GetTrans(label, "now"), upweapon.attack);

			if (labelTranAcvtiveIndex < 1)
			{
				label = labelTrans[++labelTranAcvtiveIndex];
			}
			SetActive(label, true);
		}
		if (weapon.defense != 0)
		{
			SetLabel(GetTrans(label, "ppName"), (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1099) as ResText).text + ":");//"物   防:");
			SetLabel(GetTrans(label, "pre"), weapon.defense);
			SetLabel(GetTrans(label, "now"), upweapon.defense);

			if (labelTranAcvtiveIndex < 1)
			{
				label = labelTrans[++labelTranAcvtiveIndex];
			}
			SetActive(label, true);
		}
		if (weapon.magicDefense != 0)
		{
			SetLabel(GetTrans(label, "ppName"), (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1101) as ResText).text + ":");//"魔   防:");
			SetLabel(GetTrans(label, "pre"), weapon.magicDefense);
			SetLabel(GetTrans(label, "now"), upweapon.magicDefense);

			if (labelTranAcvtiveIndex < 1)
			{
				label = labelTrans[++labelTranAcvtiveIndex];
			}
			SetActive(label, true);
		}
		if (weapon.hit != 0)
		{
			SetLabel(GetTrans(label, "ppName"), (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1098) as ResText).text + ":");//"命   中:");
			SetLabel(GetTrans(label, "pre"), weapon.hit);
			SetLabel(GetTrans(label, "now"), upweapon.hit);

			if (labelTranAcvtiveIndex < 1)
			{
				label = labelTrans[++labelTranAcvtiveIndex];
			}
			SetActive(label, true);
		}
		if (weapon.dodge != 0)
		{
			SetLabel(GetTrans(label, "ppName"), (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1100) as ResText).text + ":");//"闪   避:");
			SetLabel(GetTrans(label, "pre"), weapon.dodge);
			SetLabel(GetTrans(label, "now"), upweapon.dodge);

			if (labelTranAcvtiveIndex < 1)
			{
				label = labelTrans[++labelTranAcvtiveIndex];
			}
			SetActive(label, true);
		}
		if (weapon.crit != 0)
		{
			SetLabel(GetTrans(label, "ppName"), (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1064) as ResText).text + ":");//"暴    击:");
			SetLabel(GetTrans(label, "pre"), weapon.crit);
			SetLabel(GetTrans(label, "now"), upweapon.crit);

			if (labelTranAcvtiveIndex < 1)
			{
				label = labelTrans[++labelTranAcvtiveIndex];
			}
			SetActive(label, true);
		}

		SetActive(GetTrans(GetTrans("IconIcon"), "EquipName"), true);
		// Each name is prefixed with the color string for its own quality id, so the two sides can
		// differ in color.
		SetLabel(GetTrans(GetTrans("IconIcon"), "EquipName"), WindowRoot.GetqulityColor(weapon.qualityid) + weapon.name);
		SetActive(GetTrans(GetTrans("upIcon"), "EquipName"), true);
		SetLabel(GetTrans(GetTrans("upIcon"), "EquipName"), WindowRoot.GetqulityColor(upweapon.qualityid) + upweapon.name);

		SetAllActive(labelTran3, true);
		// Third row shows level figures. Example: current equiplevel 30 gives pre "30/30" and now
		// the next weapon's equiplevel over 40, since the cap is the current level plus 10.
		string ppName = TextData.GetText(400005);
		SetLabel(GetTrans(labelTran3,"ppName"), ppName);
		ppName = weapon.equiplevel + "/" + weapon.equiplevel;
		SetLabel(GetTrans(labelTran3,"pre"), ppName);
		ppName = upweapon.equiplevel + "/" + (weapon.equiplevel + 10);
		SetLabel(GetTrans(labelTran3,"now"), ppName);
	}

	/// <summary>
	/// Equip version of SetWeaponLabel with the same two-row cursor. A stat is included when the
	/// table's base value is nonzero, while the numbers shown are each side's m_totalAttr totals,
	/// so bonuses count in the figures but not in which rows appear.
	/// </summary>
	private void SetEquipLabel(EquipData weapon, EquipData upweapon)
	{
		Transform labelTran1 = GetTrans("LabelWidget1");
		Transform labelTran2 = GetTrans("LabelWidget2");
		Transform labelTran3 = GetTrans("LabelWidget3");

		List<Transform> labelTrans = new List<Transform>{};
		labelTrans.Add(labelTran1);
		labelTrans.Add(labelTran2);

		int labelTranAcvtiveIndex = 0;

		Transform label = labelTrans[labelTranAcvtiveIndex];

		if (weapon.m_tableData.maxHP != 0)
		{
			SetLabel(GetTrans(label, "ppName"), (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1063) as ResText).text + ":");//"生   命:");
			SetLabel(GetTrans(label, "pre"), weapon.m_totalAttr.hp);
			SetLabel(GetTrans(label, "now"), upweapon.m_totalAttr.hp);

			if (labelTranAcvtiveIndex < 1)
			{
				label = labelTrans[++labelTranAcvtiveIndex];
			}
			SetActive(label, true);
		}
		if (weapon.m_tableData.attack != 0)
		{
			SetLabel(GetTrans(label, "ppName"), (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1103) as ResText).text + ":");//"攻   击:");
			SetLabel(GetTrans(label, "pre"), weapon.m_totalAttr.attack);
			SetLabel(GetTrans(label, "now"), upweapon.m_totalAttr.attack);

			if (labelTranAcvtiveIndex < 1)
			{
				label = labelTrans[++labelTranAcvtiveIndex];
			}
			SetActive(label, true);
		}
		if (weapon.m_tableData.defense != 0)
		{
			SetLabel(GetTrans(label, "ppName"), (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1099) as ResText).text + ":");//"物   防:");
			SetLabel(GetTrans(label, "pre"), weapon.m_totalAttr.defense);
			SetLabel(GetTrans(label, "now"), upweapon.m_totalAttr.defense);

			if (labelTranAcvtiveIndex < 1)
			{
				label = labelTrans[++labelTranAcvtiveIndex];
			}
			SetActive(label, true);
		}
		if (weapon.m_tableData.magicDefense != 0)
		{
			SetLabel(GetTrans(label, "ppName"), (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1101) as ResText).text + ":");//"魔   防:");
			SetLabel(GetTrans(label, "pre"), weapon.m_totalAttr.magicDefense);
			SetLabel(GetTrans(label, "now"), upweapon.m_totalAttr.magicDefense);

			if (labelTranAcvtiveIndex < 1)
			{
				label = labelTrans[++labelTranAcvtiveIndex];
			}
			SetActive(label, true);
		}
		if (weapon.m_tableData.hit != 0)
		{
			SetLabel(GetTrans(label, "ppName"), (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1098) as ResText).text + ":");//"命   中:");
			SetLabel(GetTrans(label, "pre"), weapon.m_totalAttr.hit);
			SetLabel(GetTrans(label, "now"), upweapon.m_totalAttr.hit);

			if (labelTranAcvtiveIndex < 1)
			{
				label = labelTrans[++labelTranAcvtiveIndex];
			}
			SetActive(label, true);
		}
		if (weapon.m_tableData.dodge != 0)
		{
			SetLabel(GetTrans(label, "ppName"), (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1100) as ResText).text + ":");//"闪   避:");
			SetLabel(GetTrans(label, "pre"), weapon.m_totalAttr.dodge);
			SetLabel(GetTrans(label, "now"), upweapon.m_totalAttr.dodge);

			if (labelTranAcvtiveIndex < 1)
			{
				label = labelTrans[++labelTranAcvtiveIndex];
			}
			SetActive(label, true);
		}
		if (weapon.m_tableData.crit != 0)
		{
            SetLabel(GetTrans(label, "ppName"), (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1064) as ResText).text + ":");//"暴   击:");
			SetLabel(GetTrans(label, "pre"), weapon.m_totalAttr.crit);
			SetLabel(GetTrans(label, "now"), upweapon.m_totalAttr.crit);

			if (labelTranAcvtiveIndex < 1)
			{
				label = labelTrans[++labelTranAcvtiveIndex];
			}
			SetActive(label, true);
		}

		SetActive(GetTrans(GetTrans("IconIcon"), "EquipName"), true);
		SetActive(GetTrans(GetTrans("upIcon"), "EquipName"), true);

        // Names join quality color, the pinjie text for m_promotionLv and the table name; mount
        // equips take their color from the instance quality, matching the icon frame.
        if (weapon.m_tableData.type == (int)EEquipType.ET_MountEquip)
        {
            SetLabel(GetTrans(GetTrans("IconIcon"), "EquipName"), TortaDorString.LinkString(WindowRoot.GetqulityColor(weapon.m_mountEquipQuality), WindowRoot.GetEquipPinJieText(weapon.m_promotionLv), weapon.m_tableData.name));
            SetLabel(GetTrans(GetTrans("upIcon"), "EquipName"), TortaDorString.LinkString(WindowRoot.GetqulityColor(upweapon.m_mountEquipQuality), WindowRoot.GetEquipPinJieText(upweapon.m_promotionLv), upweapon.m_tableData.name));
        }
        else
        {
            SetLabel(GetTrans(GetTrans("IconIcon"), "EquipName"), TortaDorString.LinkString(WindowRoot.GetqulityColor(weapon.m_tableData.quality), WindowRoot.GetEquipPinJieText(weapon.m_promotionLv), weapon.m_tableData.name));
            SetLabel(GetTrans(GetTrans("upIcon"), "EquipName"), TortaDorString.LinkString(WindowRoot.GetqulityColor(upweapon.m_tableData.quality), WindowRoot.GetEquipPinJieText(upweapon.m_promotionLv), upweapon.m_tableData.name));
        }

		// Hides every descendant of LabelWidget3, since equips have no level row; InitWindowDetail
		// reactivates them on the next opening.
		SetAllInActative(labelTran3);
	}
    /// <summary>
    /// 战翼突破 item信息
    /// </summary>
    private void InitWingIcon()
    {
        // Current and next items come from CClothesSys; if there is no next item the method
        // returns with the icons untouched, and currItem is used without a null check.
        ResWingItem currItem = CClothesSys.Instance.GetCurrentWingItem();
        ResWingItem nextItem = CClothesSys.Instance.GetNextWingItem();
        if (nextItem == null)
        {
            return;
        }
        // When the next item has a quality above 0, the target shown becomes the quality 0 entry
        // of the level after it. Example: next is level 5 quality 2, so level 6 quality 0 is
        // looked up; a missing entry ends the method.
        if (nextItem.quality > 0)
        {
            nextItem = CClothesSys.Instance.GetWingItemInfo(nextItem.ID.level + 1, 0);
        }
        if (nextItem == null)
        {
            return;
        }

        SetActive(GetTrans(GetTrans("IconIcon"), "starLv"), false);
        SetActive(GetTrans(GetTrans("upIcon"), "starLv"), false);

        // Wing names are colored by GetQualityColorByQuality and icons load from icon0.
        string colorName = WindowRoot.GetQualityColorByQuality(currItem.quality) + currItem.name;
        LoadIcon(GetTrans(GetTrans("IconIcon"), "EquipOne"), currItem.icon0);
        SetQulity(GetTrans(GetTrans("IconIcon"), "square"), currItem.quality);
        SetActive(GetTrans(GetTrans("IconIcon"), "EquipName"), true);
        SetLabel(GetTrans(GetTrans("IconIcon"), "EquipName"), colorName);

        colorName = WindowRoot.GetQualityColorByQuality(nextItem.quality) + nextItem.name;
        LoadIcon(GetTrans(GetTrans("upIcon"), "EquipOne"), nextItem.icon0);
        SetQulity(GetTrans(GetTrans("upIcon"), "square"), nextItem.quality);
        SetActive(GetTrans(GetTrans("upIcon"), "EquipName"), true);
        SetLabel(GetTrans(GetTrans("upIcon"), "EquipName"), colorName);

        SetActive(GetTrans(GetTrans("IconIcon"), "pinjie"), false);
        SetActive(GetTrans(GetTrans("upIcon"), "pinjie"), false);
        InitWingPP(currItem, nextItem);
    }
    /// <summary>
    /// Row 1 always shows combat score; rows 2 and 3 take the first two entries of
    /// GetAttributeLabelList, so a third or later attribute is not shown. Rows with no attribute
    /// have all children hidden, which InitWindowDetail undoes on the next opening.
    /// </summary>
    private void InitWingPP(ResWingItem curItem, ResWingItem nextItem)
    {
        List<CClothesSys.CAttributeLabelData> attributeList = GetAttributeLabelList(curItem, nextItem);
        // SetArrowWing takes the next value before the current one, matching its parameter order.
        SetArrowWing(GetTrans("LabelWidget1"), TextData.GetText(EnumText.ET_CardCombatScore), nextItem.score, curItem.score);//战力 
        if (attributeList.Count >= 2)
        {
            SetArrowWing(GetTrans("LabelWidget2"), attributeList[0].m_attriName, attributeList[0].m_nextValue, attributeList[0].m_curValue);
            SetArrowWing(GetTrans("LabelWidget3"), attributeList[1].m_attriName, attributeList[1].m_nextValue, attributeList[1].m_curValue);
        }
        else if (attributeList.Count == 1)
        {
            SetArrowWing(GetTrans("LabelWidget2"), attributeList[0].m_attriName, attributeList[0].m_nextValue, attributeList[0].m_curValue);
            SetAllInActative(GetTrans("LabelWidget3"));
        }
        else
        {
            SetAllInActative(GetTrans("LabelWidget2"));
            SetAllInActative(GetTrans("LabelWidget3"));
        }
    }

    /// <summary>
    /// Builds attribute entries in the fixed order hp, attack, defense, magic defense, hit, dodge,
    /// crit, each guarded by a greater-than-zero test and carrying a text-table name with the
    /// current and next values; the order decides which two InitWingPP shows.
    /// </summary>
    private List<CClothesSys.CAttributeLabelData> GetAttributeLabelList(ResWingItem curItem, ResWingItem nextItem)
    {
        List<CClothesSys.CAttributeLabelData> resultList = new List<CClothesSys.CAttributeLabelData>();
        if (curItem.hp > 0)
        {
            resultList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2306), curItem.hp, nextItem.hp));
        }
        if (curItem.attack > 0)
        {
            resultList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2307), curItem.attack, nextItem.attack));
        }
        if (curItem.defense > 0)
        {
            resultList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2309), curItem.defense, nextItem.defense));
        }
        if (curItem.magicDefense > 0)
        {
            resultList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2310), curItem.magicDefense, nextItem.magicDefense));
        }
        if (curItem.hit > 0)
        {
            resultList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2311), curItem.hit, nextItem.hit));
        }
        if (curItem.dodge > 0)
        {
            resultList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2312), curItem.dodge, nextItem.dodge));
        }
        if (nextItem.crit > 0)
        {
            resultList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2313), curItem.crit, nextItem.crit));
        }
        return resultList;
    }

	/// <summary>
	/// Card for the card advance state, assigned in InitWindowDetail before InitIcon and InitPP
	/// read it.
	/// </summary>
	private CCardSys.CCard m_currentCard;

	/// <summary>
	/// The left side shows the card at m_advLevel - 1 and the right at m_advLevel, with the same
	/// icon and star level. Star and plus nodes are switched on first so a plus hidden by an
	/// earlier opening can be reused; the branches below hide it again when no plus applies.
	/// </summary>
	private void InitIcon()
	{
        SetActive(GetTrans(GetTrans("IconIcon"), "starLv"), true);
        SetActive(GetTrans(GetTrans("IconIcon"), "plus"), true);
        SetActive(GetTrans(GetTrans("upIcon"), "starLv"), true);
		SetActive(GetTrans(GetTrans("upIcon"), "plus"), true);

        // The y of the returned Vector2 is the plus count. Example: y = 2 gives the name suffix "
        // +2" and sprite frame_common_plus2; y = 0 adds no suffix and hides the plus node.
        Vector2 currData = TortaDorUITools.GetCardQualityByAdvLevel(m_currentCard.m_advLevel - 1);
        string cardName = WindowRoot.GetCardColorByQuality(m_currentCard.m_advLevel - 1) + m_currentCard.m_name + (currData.y == 0 ? "" : " +" + currData.y);
		LoadIcon(GetTrans(GetTrans("IconIcon"), "EquipOne"), m_currentCard.m_icon);
		SetCardQulity(GetTrans(GetTrans("IconIcon"), "square"), m_currentCard.m_advLevel - 1);
        SetLabel(GetTrans(GetTrans("IconIcon"), "starLv"), GetEquipStarText(m_currentCard.m_starLevel));
        SetActive(GetTrans(GetTrans("IconIcon"), "EquipName"), true);
		SetLabel(GetTrans(GetTrans("IconIcon"), "EquipName"), cardName);

		Transform plus = GetTrans(GetTrans("IconIcon"), "plus");

        // When no plus node is found, one is created beside EquipOne from its sprite settings;
        // depth is then forced to 999 in both cases so the mark draws above the icon.
        if (currData.y != 0)
        {
            UISprite plusSprite = null;
            if (null == plus)
            {
                var desSprite = GetTrans(GetTrans("IconIcon"), "EquipOne").GetComponent<UISprite>();
                plusSprite = CreateSprite("plus", GetTrans(GetTrans("IconIcon"), "EquipOne"), desSprite);
            }
            else
            {
                plusSprite = plus.GetComponent<UISprite>();
            }
            plusSprite.spriteName = GetPlusIcon((int)currData.y);
            plusSprite.depth = 999;
        }
		else if (null != plus)
		{
			plus.gameObject.SetActive(false);
		}

        Vector2 nextData = TortaDorUITools.GetCardQualityByAdvLevel(m_currentCard.m_advLevel);
        cardName = WindowRoot.GetCardColorByQuality(m_currentCard.m_advLevel) + m_currentCard.m_name + (nextData.y == 0 ? "" : " +" + nextData.y); 
		LoadIcon(GetTrans(GetTrans("upIcon"), "EquipOne"), m_currentCard.m_icon);
		SetCardQulity(GetTrans(GetTrans("upIcon"), "square"), m_currentCard.m_advLevel);
        SetLabel(GetTrans(GetTrans("upIcon"), "starLv"), GetEquipStarText(m_currentCard.m_starLevel));
        SetActive(GetTrans(GetTrans("upIcon"), "EquipName"), true);
		SetLabel(GetTrans(GetTrans("upIcon"), "EquipName"), cardName);

		SetActive(GetTrans(GetTrans("IconIcon"), "pinjie"), false);
		SetActive(GetTrans(GetTrans("upIcon"), "pinjie"), false);

		// Looked up again for the right icon, with the same create-or-reuse rule as the left.
		plus = GetTrans(GetTrans("upIcon"), "plus");

        if (nextData.y != 0)
        {
            UISprite plusSprite = null;
            if (null == plus)
            {
                var desSprite = GetTrans(GetTrans("upIcon"), "EquipOne").GetComponent<UISprite>();
                plusSprite = CreateSprite("plus", GetTrans(GetTrans("upIcon"), "EquipOne"), desSprite);
            }
            else
            {
                plusSprite = plus.GetComponent<UISprite>();
            }
            plusSprite.spriteName = GetPlusIcon((int)nextData.y);
            plusSprite.depth = 999;
        }
		else if (null != plus)
		{
			plus.gameObject.SetActive(false);
		}
	}

    /// <summary>
    /// Only counts 1 to 3 have sprites; any other value, 0 or 4 included, returns an empty name.
    /// </summary>
    private string GetPlusIcon(int plus)
    {
        switch (plus)
        {
            case 1:
                return "frame_common_plus1";
            case 2:
                return "frame_common_plus2";
            case 3:
                return "frame_common_plus3";
            default:
                return "";
        }
    }

    /// <summary>
    /// Creates a UISprite as a sibling of trans, copying its local scale and position plus the
    /// atlas, width, height and depth + 10 of desSprite; the caller sets the sprite name
    /// afterwards.
    /// </summary>
    private UISprite CreateSprite(string name,Transform trans, UISprite desSprite)
    {
        var spriteGo = new GameObject(name);
        var plusSprite = spriteGo.AddComponent<UISprite>();
        plusSprite.atlas = desSprite.atlas;
        spriteGo.transform.parent = trans.parent;
        spriteGo.transform.localScale = trans.localScale;
        spriteGo.transform.localPosition = trans.localPosition;
        plusSprite.width = desSprite.width;
        plusSprite.height = desSprite.height;
        plusSprite.depth = desSprite.depth + 10;
        return plusSprite;
    }

	/// <summary>
	/// Reads the card table row for advance level m_advLevel - 1 and a ratio from CCardSys, then
	/// fills the three rows through SetArrow, which shows the current value as now and the current
	/// value minus the given amount as pre.
	/// </summary>
	private void InitPP()
	{
        var temp = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardEquipList>(new CardEquipID(m_currentCard.m_id, m_currentCard.m_advLevel - 1)) as CardEquip;
        int cardRatio = CCardSys.Instance.GetOtherCardAttributeAddRatio(m_currentCard.m_id, m_currentCard.m_wakeUpSort,
            m_currentCard.m_wakeUpInputTime);
        // The ratio acts per thousand. Example: combat value 3000, table score 500, ratio 200: 500
        // * 200 / 1000 = 100, ceiling 100, so the amount is 600 and pre shows 2400.
        SetArrow(GetTrans("LabelWidget1"), TextData.GetText(EnumText.ET_CardCombatScore),//"战力",
            m_currentCard.m_combatValue, temp.score + (int)Math.Ceiling(temp.score * cardRatio / 1000f));
		// Hp and attack subtract the table values directly, with no ratio.
		SetArrow(GetTrans("LabelWidget2"), TextData.GetText(EnumText.ET_CardPpHp),//"生命",
            m_currentCard.m_maxHP.m_totalValue, temp.hp);
		SetArrow(GetTrans("LabelWidget3"), TextData.GetText(EnumText.ET_CardPpPhysicAtt),//"攻击",
            m_currentCard.m_attack.m_totalValue, temp.attack);
	}

	/// <summary>
	/// Derives pre as now - offset instead of taking the old value, so callers pass the amount to
	/// subtract.
	/// </summary>
	private void SetArrow(Transform trans, string ppName, int now, int offset)
	{
		SetLabel(GetTrans(trans,"ppName"), ppName);
		SetLabel(GetTrans(trans,"pre"), (now - offset));
		SetLabel(GetTrans(trans,"now"), now);
	}

	/// <summary>
	/// Unlike SetArrow, both figures are shown as passed, with no arithmetic.
	/// </summary>
	private void SetArrowWing(Transform trans, string ppName, int now, int cur)
	{
		SetLabel(GetTrans(trans, "ppName"), ppName);
		SetLabel(GetTrans(trans, "pre"), cur);
		SetLabel(GetTrans(trans, "now"), now);
	}

	/// <summary>
	/// Depth-first: deactivates every child and descendant of trans but leaves trans itself active;
	/// a node with no children is left unchanged.
	/// </summary>
	private void SetAllInActative(Transform trans)
	{
		for(int i = 0; i <trans.childCount; ++i)
		{
			Transform t = trans.GetChild(i);
			SetAllInActative(t);
			SetActive(t, false);
		}
	}
}
