/*
 * Handles clicks on 3D objects: a Creature component is dispatched by its kind, then any
 * SceneObject component on the same object is clicked too.
 */
using UnityEngine;

public class Dradera3DWindow : WindowRoot
{
    public Dradera3DWindow() { }
    protected override void HandleWidgetClick(GameObject gb)
    {
        // Null objects and ones CheckBtnCanClick rejects stop here, before any creature or
        // scene-object handling.
        if (gb == null || (CheckBtnCanClick(gb, false) == false))
            return;
        // 点击3D模型
        Creature creature = gb.GetComponent<Creature>();
        if (creature != null)
        {
            // 点击建筑
            if(creature is RTObject)
            {
                (creature as RTObject).OnClicked();
            }
            // 点击角色
            else if(creature is CPlayer)
            {
            }
            // 怪物
            else
            {
                CRTPVPPlayerData player = KingStatueSys.Instance.GetPlayDataFromCreature(creature);
                if (player != null)
                {
                    // Players at or above the CountryPKLevel constant, and any king statue, are
                    // locked with Manually; a level exactly equal to the constant counts, while
                    // lower levels still post the event but tagged LevelLimit.
                    if (player.Level >= ConstantsData.GetValue(EnumConstants.CountryPKLevel) || player.m_playerType == CRTPVPPlayerData.EnumPlayerType.EPG_KingStatue)
                    {
                        EventSys.Instance.AddEvent(EEventType.Country_Lock_Target, player, PVPSkillLockType.Manually);
                    }
                    else
                    {
                        EventSys.Instance.AddEvent(EEventType.Country_Lock_Target, player, PVPSkillLockType.LevelLimit);
                    }
                }
            }            
        }

        string name = gb.name;

        // 点击3D模型
        SceneObject bbb = gb.GetComponent<SceneObject>();

        // Objects without a SceneObject stop here; any creature handling above has already run.
        if (bbb == null)
            return;

        bbb.OnClicked();
    }
}
