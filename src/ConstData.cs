/*
 * Holds constants shared across the client: UI depth offsets, model path prefixes, ids, limits and
 * offsets, a movement speed, and a nested table of bracketed hex colour tags. Every value is a
 * literal, and because each is const it is copied into callers when they compile, so dependent
 * code must be rebuilt after a change.
 */
using UnityEngine;

public static class ConstData
{
	//UI ZValue
	public const float ScrollViewZOffset = -3000.0f;
	public const float ScrollViewZOffsetAdd = -500.0f;
	public const float BackgroundZOffset = -2000;
	
	public const string MOVE_JOYSTICK_NAME = "Move Joystick";
	
	public const float ModelYOffset = -6000;//目前调出屏幕 先设置成-6000
	/// <summary>
	/// Both model paths end in a slash, so they act as folder prefixes rather than full asset
	/// paths.
	/// </summary>
	public const string PlayerModelPath = "Prefab/Player/Hero/";
	public const string PetModelPath = "Prefab/Pet/";
	
	public const string CangjinggeModelName = "cangjingge";
	
	public const string QiZhiModelName = "guoqi";
	
	public const int DefaultWeapon = 809000;
	
	/// <summary>
	/// MainCityNpcIdLimit and the two Country offsets below all equal 100 but are independent
	/// constants, so changing one does not move the others.
	/// </summary>
	public const int MainCityNpcIdLimit = 100;

	public const int CountryNPCIdOffset = 100;

	public const int CountryCollectionIdOffset = 100;

	public const int SceneRTMonsterIdOffset = 8;
	public const string DefaultRTCarName = "monster_biaoche_jin";
	public const int MaxBusinessCarQuality = 5;

	public const float PlayerMoveSpeed = 6.525f;

	/// <summary>
	/// Equals the count of real Country members, JinLing through QingQiu (values 1 to 3). Keep it
	/// in step if Country changes.
	/// </summary>
	public const int CountryNum = 3;
	
	/// <summary>
	/// Each entry is a six-digit hex colour in square brackets. The c-prefixed names repeat their
	/// own hex, and several named entries below reuse the same literal.
	/// </summary>
	public static class TextColorBBCode
	{
		public const string cf6b202 = "[f6b202]";
		public const string cd1ddec = "[d1ddec]";
		public const string c48b4f2 = "[48b4f2]";
		public const string c19d42b = "[19d42b]";
		public const string cf51414 = "[f51414]";
		public const string c711500 = "[711500]";
		public const string ca1a1a1 = "[a1a1a1]";
		public const string c0474ff = "[0474ff]";
		public const string c27e739 = "[27e739]";
		public const string c06ff00 = "[06ff00]";
		public const string c0eef48 = "[0eef48]";
		public const string ccedfe7 = "[cedfe7]";
		public const string cf9f8ec = "[f9f8ec]";
		public const string cffea7c = "[ffea7c]";
		public const string cfabb25 = "[fabb25]";
		public const string cd5e6fd = "[d5e6fd]";
		public const string c05ef37 = "[05ef37]";
		public const string cf6f5ff = "[f6f5ff]";
		public const string c4be432 = "[4be432]";
		public const string c0eadef = "[0eadef]";
		public const string cd335d1 = "[d335d1]";
		public const string cfe6d2d = "[fe6d2d]";
		public const string cf82b2b = "[f82b2b]";
		public const string cffe1ad = "[ffe1ad]";
		public const string c05d300 = "[05d300]";
		public const string cff0e0e = "[ff0e0e]";
		public const string c2b8aff = "[2b8aff]";
		public const string cbc5cff = "[bc5cff]";
		public const string c8bd91d = "[8bd91d]";
		public const string ce4f1ff = "[e4f1ff]";
		/// <summary>
		/// Same literal as c19d42b. titleBlue and numRed likewise equal c48b4f2 and cf51414.
		/// </summary>
		public const string numGreen = "[19d42b]";				// 31FFD5 - >19d42b原绿色数字
		public const string titleBlue = "[48b4f2]";
		public const string numRed = "[f51414]";
		public const string numBlue = "[26d4df]";

		public const string BB_DIRECTION_TEXT_YELLOW	= "[fabb25]";	// fabb25

		/// <summary>
		/// Shares its literal with numBlue and BB_GENDER_MALE.
		/// </summary>
		public const string BB_DESC_TEXT_BLUE			= "[26d4df]";	// 26d4df

		public const string BB_NUMBER_GREEN				= "[0eef48]";	// 0eef48

		public const string BB_SMALL_TEXT_WHITE			= "[cedfe7]";	// cedfe7

		public const string BB_WHITE					= "[ffffff]";	// ffffff
		/// <summary>
		/// Each BB_QUALITY_ tag matches the BB_TEXT_ tag and the c-prefixed entry with the same
		/// hex.
		/// </summary>
		public const string BB_QUALITY_WHITE			= "[f6f5ff]";	// white
		public const string BB_QUALITY_GREEN			= "[4be432]";	// green
		public const string BB_QUALITY_BLUE				= "[0eadef]";	// blue
		public const string BB_QUALITY_PURPLE			= "[d335d1]";	// purple
		public const string BB_QUALITY_ORANGE			= "[fe6d2d]";	// origen
		public const string BB_QUALITY_RED				= "[f82b2b]";	// red

		public const string BB_Button_Num				= "[ffee33]";	// ffee33
		public const string BB_BUTTON_TEXT_OUTLINE		= "[691b07]";	// 691b07

		public const string BB_TEXT_WHITE				= "[f6f5ff]";	// white
		public const string BB_TEXT_GREEN				= "[4be432]";	// green
		public const string BB_TEXT_BLUE				= "[0eadef]";	// blue
		public const string BB_TEXT_PURPLE				= "[d335d1]";	// purple
		public const string BB_TEXT_ORANGE				= "[fe6d2d]";	// origen
		public const string BB_TEXT_RED					= "[f82b2b]";	// red

		public const string GET_FISH_DESC				= "[14ef72]";	// 14ef72

		public const string BB_GENDER_MALE				= "[26d4df]";	// male
		public const string BB_GENDER_FEMALE			= "[f51414]";	// female

		public const string BB_INACTIVE_GREY			= "[88999e]";	// inactiveGray

		public const string BB_TASK_PROGRESS_WHITE	= "[e0f1ff]";	// task progress white  
		public const string BB_TASK_PROGRESS_RED	= "[f82b2b]";	// task progress red    

		/// <summary>
		/// The only tag written in upper-case hex.
		/// </summary>
		public const string BB_WORLDMAP_YELLOW =  "[FFFF00]";	// world map monster yellow and buzy monster cost red sentenses
	};
	
}
