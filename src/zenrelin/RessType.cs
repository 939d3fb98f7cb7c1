// Callers name the resource type both as zenrelin.RessType and, without a using of zenrelin, as
// RessType; the alias lets both forms name this one enum.
global using RessType = zenrelin.RessType;

namespace zenrelin
{
    /// <summary>
    /// 资源类型: the kind of an asset, which tells where it is loaded from and how it is kept.
    /// </summary>
    public enum RessType
    {
        RT_Window = 0,
        RT_UIItem,
        RT_UICamera,
        RT_MonsterPrefab,
        RT_SkillItem,
        RT_MapElement,
        RT_Weanpon,
        RT_WeanponController,
        RT_WeaponAnimController,
        RT_MonsterUIController,
        RT_SkillSounds,
        RT_CommonSounds,
        RT_Hero,
        RT_GuideWindow,
        RT_FightWindow,
        RT_CommonWindow,
        RT_ActivityWindow,
        RT_GuideUIItem,
        RT_FightUIItem,
        RT_CommonUItem,
        RT_UISounds,
        RT_BGSounds,
        RT_UICardSound,
        RT_GuideSounds,
        RT_LoadingUI,
        RT_CutSceneSound,
        RT_Banner,
        RT_ActivityItem,
        RT_Pet,
        RT_PetSound,
        RT_CreatePlayer,
        RT_SceneSound,
        RT_Mount,
        RT_MountSounds,
        RT_HeadIcon,
        RT_PetAinmController,
    }
}
