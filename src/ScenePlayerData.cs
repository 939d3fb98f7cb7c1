/*
 * Carries the display state of a player in the scene, such as identity, model, position, level,
 * equipment, wings, title, country ranks, mount and pet. One constructor fills it from an
 * activity-view enter notification. Two others use TopthreeInfo with either a map item or a
 * container transform; these mark the player as special and take scale and rotation from that
 * source. Model name and profession come from CClothesSys by avatar id.
 */
using System.Collections.Generic;
using tools;
using tortador;

public class ScenePlayerData : SceneObjectData
{
	//VIP等级
	public int m_VIP = 0;
	//武器
	public int m_weapon;
	//当前使用的武器套装
	public int m_weaponSet = 0;
	//角色id
	public int m_avatar;
	//等级
	public int m_level;
	//PK状态
	public int m_state;
	//公会
	public string m_guildName;
	//是否特殊角色
	public bool m_isSpecialPlayer = false;

	/// <summary>
	/// Defaults to Player; the TopthreeInfo constructors overwrite it with the type passed in.
	/// </summary>
	public SceneObjectIDType m_ObjectIdType = SceneObjectIDType.Player;
	public UnityEngine.Vector3 m_scale= UnityEngine.Vector3.one;
	public UnityEngine.Vector3 m_rotation  =  UnityEngine.Vector3.zero;
	public int m_winLev = -1;
	public int m_winAdv = -1;
	public int m_wingUse = 0;
	public bool m_wingHide = false;
	public int m_clothesHoleLevel = -1;
	public float m_moveSpeedAdd = 1;
	public List<int> m_buffList = new List<int>();
	//是否隐藏称号，值为0时，表示显示称号。
    private int _m_titleID = -1;
    /// <summary>
    /// Reads 0 whenever m_isHideTitle is true, whatever value is stored. The flag is checked on
    /// each read, so the constructors can set the title before the hide flag.
    /// </summary>
    public int m_titleID 
    { 
        get 
        {
            if (!m_isHideTitle) return _m_titleID;
            else return 0;
        }
        set { _m_titleID = value; }
    }
    ///职业类型
	public int m_prefession = 1;
	public int m_fuwenBufID = -1;

	public int m_country;
	public int m_countryJob;
	public int m_peerage;

	public bool m_isHideTitle = false;
	public int m_peachState = 0;
	public int m_collectState = 0;

	//坐骑
	public int m_mountID = 0;
    public PetTeamInfo m_petInfo;

	public ScenePlayerData(){}

	/// <summary>
	/// Move speed is set to 0 and the speed multiplier to 1.
	/// </summary>
	public ScenePlayerData(SCActivityViewEnterNotify aven)
	{
		this.m_ID = aven.rid;
		this.m_name = aven.name;
        this.m_model = CClothesSys.getClothesModelName(aven.avatar);
        this.m_prefession = CClothesSys.GetAvatarProfession(aven.avatar);

		// In a WorldBoss game the coordinates are divided by 100, so x = 1250 becomes 12.5.
		// Otherwise they are used as received.
		if(GameState.m_currentGameType == GameType.TYPE_WorldBoss)
		{
			this.m_pos = new UnityEngine.Vector3(aven.x/100f, aven.y/100f, aven.z/100f);
		}else
		{
			this.m_pos = new UnityEngine.Vector3(aven.x, aven.y, aven.z);
		}

		this.m_VIP = aven.vip;
		this.m_weapon = aven.weapon;
		this.m_avatar = aven.avatar;
		this.m_moveSpeed = 0;
		this.m_level = aven.level;
		this.m_state = aven.status;
		this.m_guildName = aven.guildName;
		this.m_winLev = aven.wing_lev;
		this.m_winAdv = aven.wing_adv;
		this.m_wingUse = aven.wing_use;
		this.m_wingHide = aven.wing_hide;
		this.m_clothesHoleLevel = aven.avatar_pos;
		this.m_moveSpeedAdd = 1;
		this.m_buffList = aven.buffs;
		this.m_titleID = aven.title;
		//是否隐藏称号,0表示显示，1表示隐藏
		this.m_isHideTitle = (aven.title_hide == 1);
		this.m_fuwenBufID = aven.fuwen_suit;
		
		this.m_country = aven.country;
		this.m_countryJob = aven.country_job;
		this.m_peerage = aven.country_peerage;
		this.m_peachState = aven.eat_pantao_status;
		this.m_collectState = aven.collection_status;

		this.m_mountID = aven.mount_id;
		this.m_petInfo = aven.pet_info;
	}

	public ScenePlayerData(TopthreeInfo info, MapData.ReqMapItem mapItem, SceneObjectIDType objectIdType)
	{
		this.m_ID = info.rid;
		this.m_name = info.name;
		// x and z are multiplied by 100 while y stays the same, so map position (1.5, 2, 3)
		// becomes (150, 2, 300).
		this.m_pos = new UnityEngine.Vector3(mapItem.m_position.x * 100f, mapItem.m_position.y, mapItem.m_position.z * 100f);
		this.m_VIP = info.vip;
		this.m_weapon = info.weapon;
		this.m_moveSpeed = 0;
		this.m_level = info.level;
		
		this.m_scale = new UnityEngine.Vector3(mapItem.m_scale.x,mapItem.m_scale.y,mapItem.m_scale.y);
		this.m_rotation  = new UnityEngine.Vector3(mapItem.m_rotation.x,mapItem.m_rotation.y,mapItem.m_rotation.z);
		this.m_guildName = info.guildName;
		this.m_avatar = info.avatar;
        this.m_model = CClothesSys.getClothesModelName(m_avatar);
        this.m_prefession = CClothesSys.GetAvatarProfession(m_avatar);
		this.m_isSpecialPlayer = true;
		this.m_winLev = info.winglev;
		this.m_winAdv = info.wingadv;
		this.m_wingUse = info.wing_use;
		this.m_wingHide = info.wing_hide;
		this.m_clothesHoleLevel = info.avatar_pos;
		this.m_ObjectIdType = objectIdType;

		this.m_fuwenBufID = info.fuwen_suit;

		this.m_titleID = info.title;
		this.m_isHideTitle = (info.title_hide==1);
	}

	public ScenePlayerData(TopthreeInfo info, UnityEngine.Transform containerTrans, SceneObjectIDType objectIdType)
	{
		this.m_ID = info.rid;
		this.m_name = info.name;
		// Uses the container's world position, local scale and world Euler angles.
		this.m_pos = containerTrans.position;
		this.m_VIP = info.vip;
		this.m_weapon = info.weapon;
		this.m_moveSpeed = 0;
		this.m_level = info.level;
		this.m_scale = containerTrans.localScale;
		this.m_rotation  = containerTrans.eulerAngles;
		this.m_guildName = info.guildName;
		this.m_avatar = info.avatar;
        this.m_model = CClothesSys.getClothesModelName(m_avatar);
        this.m_prefession = CClothesSys.GetAvatarProfession(m_avatar);
		this.m_isSpecialPlayer = true;
		this.m_winLev = info.winglev;
		this.m_winAdv = info.wingadv;
		this.m_clothesHoleLevel = info.avatar_pos;
		this.m_ObjectIdType = objectIdType;
		this.m_fuwenBufID = info.fuwen_suit;

		this.m_titleID = info.title;
		this.m_isHideTitle = (info.title_hide==1);
	}

}
