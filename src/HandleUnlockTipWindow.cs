/*
 * Shows a tip when something unlocks. The static s_argc1 selects the mode: 0 for skills, 1 for
 * equipment, 2 for a new function. The window state is passed in as the id that each mode
 * interprets. Closing posts a combat value change event for modes 0 and 1, then fires the main
 * city event.
 */
using tortador;
using UnityEngine;
using zenrelin;
using System;
using ICSharpCode.SharpZipLib.GZip;

public class HandleUnlockTipWindow : WindowRoot
{
	//============================================================interface
	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open);
		base.InitWindow(open, state);
		if (open)
		{
			// The state argument doubles as the id that InitWindowDetail decodes.
			InitWindowDetail(state);
		}
	}

	//============================================================Logic
	protected override void CreateWindow()
	{
		// has_scale is cleared before base creation runs. The OK label is set once here, not on
		// each open.
		has_scale = false;
		base.CreateWindow();

		SetLabel(GetTrans("btn_ok"), TextData.GetText(EnumText.ET_S_IKNOW));
	}
	
	protected override void HandleWidgetClick(GameObject gb)
	{
		if (!CheckBtnCanClick(gb))
		{
			return;
		}

		base.HandleWidgetClick(gb);

		if (gb == null)
		{
			return;
		}

		string name = gb.name;

		switch (name)
		{
			case "exit_cover":
			case "btn_ok":
                // Closing posts a combat value change tagged by what unlocked: mode 1 reports the
                // equipment system, mode 0 the skill system, and mode 2 posts nothing.
                if (s_argc1 == 1)
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.NewEquipSys);
                }
			    else if (s_argc1 == 0)
			    {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.SkillSys);
			    }
				InitWindow(false);
				// The main city event goes through AddEventNow after the window closes, unlike the
				// combat event, which goes through AddEvent.
				EventSys.Instance.AddEventNow(EEventType.UI_Msg_InMainCityWindow, null);
			break;
		}
	}

	//============================================================WindowSpecificFunc
	private void InitWindowDetail(int id)
	{
		// This unlock sound plays on every open, before any mode check or early return.
		PlayerDelayUISound(EnumUISounds.UI_Equipment_Unlock_1);//第一次激活装备、秘籍音效            
        if (s_argc1 == 0)
        {
            // In mode 0, an id of 0 shows nothing. Positive ids are passive skills and negative
            // ids are weapon skills.
            if (id == 0)
            {
                return;
            }
            int skill_index = -1;

            // PassiveSkill
            if (id > 0)
            {
                ResourceSys res = GameRoot.GetGameSystem<ResourceSys>();

                // A positive id packs the skill id and the quality: 1234 gives skill 123 and
                // quality 4. The quality picks the frame from
                // HandleSecondSkillWindow.m_qualityFrame.
                int skill_id = id / 10;
                int quality = id % 10;

                PSkillSys.PSkill skill = PSkillSys.Instance.GetSkillById(skill_id);
                // The description is keyed by the current passive tree, the skill's index and its
                // adv value. If no entry exists, nothing on screen changes.
                NewPassiveSkillDescID skill_desc_id = new NewPassiveSkillDescID(PSkillSys.Instance.m_currentTree.m_id, skill.m_index, skill.m_adv);
                NewPassiveSkillDesc skill_desc = (NewPassiveSkillDesc)res.GetEntry<NewResPassiveSkillDescList>(skill_desc_id);
                if (skill_desc == null)
                    return;

                Transform skill_root = GetTrans("skill");
                SetActive(skill_root, true);
                SetActive(GetTrans("other"), false);
                // Southeast Asia builds put a space between the skill name and the description
                // name; other builds join them directly.
                if (Version.Instance.IsSoutheastAsia())
                {
                    SetLabel(GetTrans("skill_name"), "[d1ddec]" + skill.m_name + "[d1ddec] "+skill_desc.Name +"[19d42b]" + TextData.GetText(EnumText.ET_S_UNLOCKED));
                }
                else
                {
                    SetLabel(GetTrans("skill_name"), "[d1ddec]" + skill.m_name + "[d1ddec]" + skill_desc.Name + "[19d42b]" + TextData.GetText(EnumText.ET_S_UNLOCKED));
                }
                SetLabel(GetTrans("content"), skill_desc.Describes);
                SetSprite(GetTrans(skill_root, "icon"), skill.m_icon);
                LoadIcon(GetTrans(skill_root, "quality"), HandleSecondSkillWindow.m_qualityFrame[quality]);
                return;
            }

            // SkillEx
            id = -id;
            // The negated id serves both as the key into skill_weapon_map and as the ResSkillList
            // id.
            ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
            ResCombo comboCfg = (ResCombo)resSys.GetEntryFromMap("skill_weapon_map", id);
            ResSkill skill_config = (ResSkill)resSys.GetEntry<ResSkillList>(id);
            if (comboCfg == null)
                return;
            // The combo key is compared with the six slot keys in PSkillSys.index_to_key. The loop
            // does not break, so the last matching slot wins, and with no match nothing is shown.
            for (int i = 0; i < 6; ++i)
            {
                if (PSkillSys.index_to_key[i] == comboCfg.Key)
                {
                    skill_index = i;
                }
            }

            if (skill_config == null)
                return;

            if (skill_index != -1)
            {
                // The slot's description comes from the current main weapon set with adv 0, and
                // the frame is always quality 0. If the description is missing, the icon is
                // already shown but the name and content keep their old text.
                NewPassiveSkillDescID id2 = new NewPassiveSkillDescID(EquipSys.Instance.GetCurMainWeaponSet(), skill_index, 0);
                NewPassiveSkillDesc desc = (NewPassiveSkillDesc)resSys.GetEntry<NewResPassiveSkillDescList>(id2);

                Transform skill_root = GetTrans("skill");
                SetActive(skill_root, true);
                SetActive(GetTrans("other"), false);
                SetSprite(GetTrans(skill_root, "icon"), skill_config.SkillIcon);
                LoadIcon(GetTrans(skill_root, "quality"), HandleSecondSkillWindow.m_qualityFrame[0]);

                if (desc == null)
                    return;

                SetLabel(GetTrans("skill_name"), "[19d42b]" + TextData.GetText(3238) + "[d1ddec]" + skill_config.Name);
                SetLabel(GetTrans("content"), desc.Describes);
            }
        }
        else if (s_argc1 == 1)
        {
            // Mode 1 treats id as an equipment id, plays a second weapon unlock sound, and shows
            // the other panel.
            ResItem cfg = EquipSys.GetEquipConfig(id);
            if (cfg == null)
                return;
            PlayUISound(EnumUISounds.UI_Weapons_Unlock_1);
            Transform other_root = GetTrans("other");
            SetActive(other_root, true);
            SetActive(GetTrans("skill"), false);
            SetSprite(GetTrans(other_root, "icon"), cfg.icon);
            SetLabel(GetTrans("skill_name"), "[d1ddec]" + cfg.name + " [19d42b]" + TextData.GetText(3208));
            SetLabel(GetTrans("content"), cfg.describe);
        }
        else if (s_argc1 == 2)
        {
            // Mode 2 treats id as a function id. An unknown id closes the window; otherwise the
            // quality frame is hidden and the function's icon, name and text are shown.
            ResOpenNewFunctionAdvance fiedConfig = OpenFunctionAdvanceSys.Instance.GetFunctionByID(id);
            if (fiedConfig == null)
            {
                InitWindow(false);
                return;
            }
            Transform other_root = GetTrans("other");
            SetActive(other_root, true);
            SetActive(GetTrans("skill"), false);
            SetActive(GetTrans(other_root, "quality"), false);
            LoadIcon(GetTrans(other_root, "icon"), fiedConfig.SmallIcon);
            SetLabel(GetTrans("skill_name"), "[d1ddec]" + fiedConfig.Function);
            SetLabel(GetTrans("content"), fiedConfig.text);
        }
	}
}
