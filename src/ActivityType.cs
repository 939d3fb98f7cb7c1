/// <summary>
/// Values are explicit and skip 6, so keep every existing number fixed when adding members.
/// </summary>
public enum ActivityType
{
	/// <summary>
	/// 金币活动
	/// </summary>
    Activity_Gold = 1,
   
	/// <summary>
	/// 经驗活动
	/// </summary>
    Activity_Exp = 2,
    
	/// <summary>
	/// 美人卡
	/// </summary>
    Activity_ProectGirlOne = 3,

    /// <summary>
    /// 美人卡
    /// </summary>
    Activity_ProectGirlTwo = 4,

    /// <summary>
    /// 美人卡
    /// </summary>
    Activity_ProectGirlThree = 5,


	/// <summary>
	/// 装备强化
	/// </summary>
    Activity_Equip = 7,
}
