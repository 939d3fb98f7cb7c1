/*
 * Sets up a helper friend character in battle. Start subscribes to the GamePause event. Init
 * caches the transform, controller, animation and fight components, then builds creature data,
 * avatar model, sex, profession and weapon set from FriendSys's current friend. This is read as a
 * mystic helper when IsMisteryOnfight is true, and as an expedition opponent otherwise.
 */
using UnityEngine;

public class CFriend : Creature
{
	public string m_avater = "";

	public int m_sex = 1;
	public int m_profession = 1;

	public int m_weaponSet;
	public int m_weapon;

	private void Start()
	{
		fty = GameRoot.GetGameSystem<EventSys>();
		fty.AddHander(EEventType.GamePause, delegate(EEventType eventId, object p1, object p2)
		{
			HandlePause((bool)p1);
		});
	}

	private void Update()
	{
	}

	/// <summary>
	/// Init must run before this friend's data or model fields are read, since all of them are
	/// filled here.
	/// </summary>
	public void Init()
	{
		m_currentTrans		= base.transform;
		m_characterController = m_currentTrans.GetComponent<CharacterController>();
		m_animMgr			= GetComponent<AnimMgr>();
		m_fightLogic		= GetComponent<FightLogic>();

        PlayerData thePlayerData = null;
        if(FriendSys.getInstance().IsMisteryOnfight())
        {
            tortador.MysticInfo theMisteryInfo = (tortador.MysticInfo)FriendSys.getInstance().GetCurrentFriend();
            // The mystic helper gets only a level-based PlayerData; its physical attack comes from
            // the trainer entry for the account's own level, and is kept as default when no entry
            // is found.
            thePlayerData = new PlayerData("", theMisteryInfo.level, false, 0);
			m_creatureData = thePlayerData;
			zenrelin.Trainer theTrainerData = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResTrainerList>(CAccMgr.Instance.Level);
			if (theTrainerData != null)
			{
				m_creatureData.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Original, theTrainerData.masterpower);
			}
            m_avater = CClothesSys.getClothesModelName(theMisteryInfo.avatar);

            m_sex = CClothesSys.Instance.GetSexByAvatar(theMisteryInfo.avatar);
            m_profession = CClothesSys.Instance.GetProfessionByAvatar(theMisteryInfo.avatar);
            m_weaponSet = EquipSys.GetEquipConfig(theMisteryInfo.weapon).set;
        }
        else
        {
            tortador.ExpeditionOpponent theFriendInfo = (tortador.ExpeditionOpponent)FriendSys.getInstance().GetCurrentFriend();
            // Expedition opponents get full attributes, and their weapon set is read from the main
            // weapon in their detail info.
            m_creatureData = CAttributeDataMgr.AddAttackerAttrbute(theFriendInfo.basicInfo, theFriendInfo.detailInfo, false);
            EquipData theWeapon = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, theFriendInfo.detailInfo, true, true);
            m_weaponSet = theWeapon.m_tableData.set;
            m_avater = CClothesSys.getClothesModelName(theFriendInfo.basicInfo.avtar);
            m_sex = CClothesSys.Instance.GetSexByAvatar(theFriendInfo.basicInfo.avtar);
            m_profession = CClothesSys.Instance.GetProfessionByAvatar(theFriendInfo.basicInfo.avtar);
        }
	}
}
