// DO NOT EDIT -- MACHINE GENERATED FILE

namespace tortador
{
    // @@protoc_insertion_point(COMMON)

    /// <summary>
    /// 错误号
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CS_ERRNO")]
    public enum CS_ERRNO
    {
            
      [global::ProtoBuf.ProtoEnum(Name = @"COMMON_NO_RSP", Value = -2)]
      COMMON_NO_RSP = -2,
            
      [global::ProtoBuf.ProtoEnum(Name = @"COMMON_ERROR", Value = -1)]
      COMMON_ERROR = -1,
            
      [global::ProtoBuf.ProtoEnum(Name = @"COMMON_SUCCESS", Value = 0)]
      COMMON_SUCCESS = 0,
            
      [global::ProtoBuf.ProtoEnum(Name = @"COMMON_UNDEFINED", Value = 1)]
      COMMON_UNDEFINED = 1,
            
      [global::ProtoBuf.ProtoEnum(Name = @"COMMON_USER_OFFLINE", Value = 2)]
      COMMON_USER_OFFLINE = 2,
            
      [global::ProtoBuf.ProtoEnum(Name = @"COMMON_SEND_TO_CLIENT_FAIL", Value = 3)]
      COMMON_SEND_TO_CLIENT_FAIL = 3,
            
      [global::ProtoBuf.ProtoEnum(Name = @"COMMON_DISPATCHER_NO_SUCH_CMD", Value = 4)]
      COMMON_DISPATCHER_NO_SUCH_CMD = 4,
            
      [global::ProtoBuf.ProtoEnum(Name = @"COMMON_DISPATCHER_PCALL_ERROR", Value = 5)]
      COMMON_DISPATCHER_PCALL_ERROR = 5,
            
      [global::ProtoBuf.ProtoEnum(Name = @"COMMON_CLIENT_TIMEOUT", Value = 6)]
      COMMON_CLIENT_TIMEOUT = 6,
            
      [global::ProtoBuf.ProtoEnum(Name = @"COMMON_SERVER_RSP_NULL", Value = 7)]
      COMMON_SERVER_RSP_NULL = 7,
            
      [global::ProtoBuf.ProtoEnum(Name = @"COMMON_ROUTER_WAITING", Value = 8)]
      COMMON_ROUTER_WAITING = 8,
            
      [global::ProtoBuf.ProtoEnum(Name = @"COMMON_SERVER_TIME_ERROR", Value = 9)]
      COMMON_SERVER_TIME_ERROR = 9,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_NAME_ALREADY_USE", Value = 10)]
      ERRNO_NAME_ALREADY_USE = 10,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_NAME_INVALID", Value = 11)]
      ERRNO_NAME_INVALID = 11,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_BE_BAN", Value = 12)]
      ERRNO_BE_BAN = 12,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_RENAME_CDTIME_LESS", Value = 13)]
      ERRNO_RENAME_CDTIME_LESS = 13,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_ONLINE_TIME_LESS", Value = 14)]
      ERRNO_ONLINE_TIME_LESS = 14,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_ROLE_NOT_EXIST", Value = 15)]
      ERRNO_ROLE_NOT_EXIST = 15,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_VERSION_LOW", Value = 16)]
      ERRNO_VERSION_LOW = 16,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_ZONE_NOT_EXIST", Value = 17)]
      ERRNO_ZONE_NOT_EXIST = 17,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CMD_REPEATED", Value = 18)]
      ERRNO_CMD_REPEATED = 18,
            
      [global::ProtoBuf.ProtoEnum(Name = @"COMMON_CLIENT_TIMEOUT_FAILCALLBACK", Value = 19)]
      COMMON_CLIENT_TIMEOUT_FAILCALLBACK = 19,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_COUNTRY_BOOK_NONE", Value = 62)]
      ERRNO_COUNTRY_BOOK_NONE = 62,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_SERVER_FULL", Value = 100)]
      ERRNO_SERVER_FULL = 100,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_NOT_IN_WHITELIST", Value = 51007)]
      ERRNO_NOT_IN_WHITELIST = 51007,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_SYSTEM_NOT_READY", Value = 62107)]
      ERRNO_SYSTEM_NOT_READY = 62107,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_LEVEL_LESS", Value = 61000)]
      ERRNO_LEVEL_LESS = 61000,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GOLD_LESS", Value = 61001)]
      ERRNO_GOLD_LESS = 61001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_DIAMOND_LESS", Value = 61002)]
      ERRNO_DIAMOND_LESS = 61002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_ITEM_LESS", Value = 61003)]
      ERRNO_ITEM_LESS = 61003,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_NICKNAME_USED", Value = 61004)]
      ERRNO_NICKNAME_USED = 61004,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_NO_CREATE_USER", Value = 61005)]
      ERRNO_NO_CREATE_USER = 61005,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_HAS_CREATED_USER", Value = 61006)]
      ERRNO_HAS_CREATED_USER = 61006,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_HAS_OWN_HERO", Value = 61008)]
      ERRNO_HAS_OWN_HERO = 61008,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_NOT_OWN_HERO", Value = 61009)]
      ERRNO_NOT_OWN_HERO = 61009,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_SKILL_LEVEL_FULL", Value = 61010)]
      ERRNO_SKILL_LEVEL_FULL = 61010,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_SKILL_ACROSS_LEVEL", Value = 61011)]
      ERRNO_SKILL_ACROSS_LEVEL = 61011,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_BUY_ITEM_COND_LIMIT", Value = 61012)]
      ERRNO_BUY_ITEM_COND_LIMIT = 61012,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_SKILL_HAS_STUDY", Value = 61013)]
      ERRNO_SKILL_HAS_STUDY = 61013,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_ITEM_COND_UNMATCH", Value = 61014)]
      ERRNO_ITEM_COND_UNMATCH = 61014,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_ITEM_BUYTIMES_LIMIT", Value = 61015)]
      ERRNO_ITEM_BUYTIMES_LIMIT = 61015,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TASK_UNFINISH", Value = 61016)]
      ERRNO_TASK_UNFINISH = 61016,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_POWER_LESS", Value = 61017)]
      ERRNO_POWER_LESS = 61017,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_NOT_FILE", Value = 61018)]
      ERRNO_NOT_FILE = 61018,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GENERAL_LESS", Value = 61019)]
      ERRNO_GENERAL_LESS = 61019,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_VIP_LEVEL_LESS", Value = 61020)]
      ERRNO_VIP_LEVEL_LESS = 61020,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CMD_ORDER", Value = 61021)]
      ERRNO_CMD_ORDER = 61021,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_MAPFILE", Value = 61022)]
      ERRNO_MAPFILE = 61022,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_ITEM_NOT_EXIST", Value = 61023)]
      ERRNO_ITEM_NOT_EXIST = 61023,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PLAYER_DAMAGE_ERROR", Value = 61025)]
      ERRNO_PLAYER_DAMAGE_ERROR = 61025,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CMD_REPEAT", Value = 61026)]
      ERRNO_CMD_REPEAT = 61026,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_NOT_ALLOW_IN_GWAR", Value = 61027)]
      ERRNO_NOT_ALLOW_IN_GWAR = 61027,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_NOT_DEADED", Value = 61028)]
      ERRNO_NOT_DEADED = 61028,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PASS_TOKEN_LESS", Value = 61029)]
      ERRNO_PASS_TOKEN_LESS = 61029,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_LEVEL_OVER", Value = 61030)]
      ERRNO_LEVEL_OVER = 61030,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TIMES_LESS", Value = 61031)]
      ERRNO_TIMES_LESS = 61031,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CD_TIME", Value = 61032)]
      ERRNO_CD_TIME = 61032,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CARD_TEAM_FLOAT", Value = 61101)]
      ERRNO_CARD_TEAM_FLOAT = 61101,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CARD_IN_TEAM", Value = 61102)]
      ERRNO_CARD_IN_TEAM = 61102,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CARD_NOT_IN_TEAM", Value = 61103)]
      ERRNO_CARD_NOT_IN_TEAM = 61103,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CARD_NOT_OWNED", Value = 61104)]
      ERRNO_CARD_NOT_OWNED = 61104,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CARD_HAVE_OWNED", Value = 61105)]
      ERRNO_CARD_HAVE_OWNED = 61105,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CARD_CANNT_WEAR", Value = 61106)]
      ERRNO_CARD_CANNT_WEAR = 61106,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CARD_CANNT_ADV", Value = 61107)]
      ERRNO_CARD_CANNT_ADV = 61107,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CARD_CANNT_SKILL_UP", Value = 61108)]
      ERRNO_CARD_CANNT_SKILL_UP = 61108,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CARD_HAS_NO_SKILL", Value = 61110)]
      ERRNO_CARD_HAS_NO_SKILL = 61110,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CARD_STARUP_OVERMAX", Value = 61109)]
      ERRNO_CARD_STARUP_OVERMAX = 61109,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CARD_ADV_OVERMAX", Value = 61111)]
      ERRNO_CARD_ADV_OVERMAX = 61111,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CARD_NOT_FIVE_START", Value = 61112)]
      ERRNO_CARD_NOT_FIVE_START = 61112,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CARD_NOT_CT_CARD", Value = 61113)]
      ERRNO_CARD_NOT_CT_CARD = 61113,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PWORLD_CHALLENGETIMES_LIMIT", Value = 61201)]
      ERRNO_PWORLD_CHALLENGETIMES_LIMIT = 61201,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PWORLD_DIFFICULT_LIMIT", Value = 61202)]
      ERRNO_PWORLD_DIFFICULT_LIMIT = 61202,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PWORLD_NOT_GET_ALL_STAR", Value = 61203)]
      ERRNO_PWORLD_NOT_GET_ALL_STAR = 61203,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PWORLD_ALREADY_GET_REWARD", Value = 61204)]
      ERRNO_PWORLD_ALREADY_GET_REWARD = 61204,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PWORLD_NOT_THREE_STAR", Value = 61205)]
      ERRNO_PWORLD_NOT_THREE_STAR = 61205,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PWORLD_REVIVE_TIMES_LIMIT", Value = 61206)]
      ERRNO_PWORLD_REVIVE_TIMES_LIMIT = 61206,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PWORLD_STAR_NUM_LIMIT", Value = 61207)]
      ERRNO_PWORLD_STAR_NUM_LIMIT = 61207,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PWORLD_DIFFICULT_MAP_LIMIT", Value = 61210)]
      ERRNO_PWORLD_DIFFICULT_MAP_LIMIT = 61210,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PWORLD_FINISH_CHECK_FAILED", Value = 61211)]
      ERRNO_PWORLD_FINISH_CHECK_FAILED = 61211,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PWORLD_SWEEP_TICKETS_LIMIT", Value = 61212)]
      ERRNO_PWORLD_SWEEP_TICKETS_LIMIT = 61212,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PWORLD_HAS_SWEEP_TIMES", Value = 61213)]
      ERRNO_PWORLD_HAS_SWEEP_TIMES = 61213,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PWORLD_FIRST_CHAPTER_SIMPLE_MAP_LIMIT", Value = 61214)]
      ERRNO_PWORLD_FIRST_CHAPTER_SIMPLE_MAP_LIMIT = 61214,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PWORLD_FIRST_CHAPTER_COMPLEX_MAP_LIMIT", Value = 61215)]
      ERRNO_PWORLD_FIRST_CHAPTER_COMPLEX_MAP_LIMIT = 61215,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PWORLD_FINISH_TIME_CHECK_FAILED", Value = 61218)]
      ERRNO_PWORLD_FINISH_TIME_CHECK_FAILED = 61218,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PWORLD_PAUSE_NO_TYPE", Value = 61219)]
      ERRNO_PWORLD_PAUSE_NO_TYPE = 61219,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PWORLD_NOT_FALL", Value = 61220)]
      ERRNO_PWORLD_NOT_FALL = 61220,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_SKILL_LACKPOINT", Value = 61301)]
      ERRNO_SKILL_LACKPOINT = 61301,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_SKILL_LACKMONEY", Value = 61302)]
      ERRNO_SKILL_LACKMONEY = 61302,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_WEAPON_DISCOUNT_CHANGED", Value = 61409)]
      ERRNO_WEAPON_DISCOUNT_CHANGED = 61409,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_SHIPIN_NOT_OWN", Value = 61401)]
      ERRNO_SHIPIN_NOT_OWN = 61401,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_ARENA_FAILURE_RANK", Value = 61501)]
      ERRNO_ARENA_FAILURE_RANK = 61501,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_ARENA_CHALLENGETIMES_LIMIT", Value = 61502)]
      ERRNO_ARENA_CHALLENGETIMES_LIMIT = 61502,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_ARENA_ALREADY_BEGIN_CHALLENGE", Value = 61503)]
      ERRNO_ARENA_ALREADY_BEGIN_CHALLENGE = 61503,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_ARENA_CDTIME_LESS", Value = 61504)]
      ERRNO_ARENA_CDTIME_LESS = 61504,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_ARENA_OPEN_LEVEL_LESS", Value = 61505)]
      ERRNO_ARENA_OPEN_LEVEL_LESS = 61505,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_ARENA_SWEEP_MAPID_LIMIT", Value = 61506)]
      ERRNO_ARENA_SWEEP_MAPID_LIMIT = 61506,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TIMES_LIMIT", Value = 61601)]
      ERRNO_TIMES_LIMIT = 61601,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_SHAKEMONEY_OVERTIMES", Value = 61602)]
      ERRNO_SHAKEMONEY_OVERTIMES = 61602,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_DRAW_NO_FREE_SEC", Value = 61701)]
      ERRNO_DRAW_NO_FREE_SEC = 61701,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_DRAW_NO_FREE_TIMES", Value = 61702)]
      ERRNO_DRAW_NO_FREE_TIMES = 61702,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_ACTIVITY_DAY_LIMIT", Value = 61801)]
      ERRNO_ACTIVITY_DAY_LIMIT = 61801,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_ACTIVITY_TIMES_LIMIT", Value = 61802)]
      ERRNO_ACTIVITY_TIMES_LIMIT = 61802,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_ACTIVITY_FINISH_CHECK_FAILED", Value = 61803)]
      ERRNO_ACTIVITY_FINISH_CHECK_FAILED = 61803,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_ACTIVITY_SWEEP_TIMES_LIMIT", Value = 61804)]
      ERRNO_ACTIVITY_SWEEP_TIMES_LIMIT = 61804,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TASK_ACCEPT_LEVEL", Value = 61901)]
      ERRNO_TASK_ACCEPT_LEVEL = 61901,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TASK_ACCEPT_PRETASK", Value = 61902)]
      ERRNO_TASK_ACCEPT_PRETASK = 61902,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TASK_NO_TASK", Value = 61903)]
      ERRNO_TASK_NO_TASK = 61903,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TASK_NO_ACCEPT", Value = 61904)]
      ERRNO_TASK_NO_ACCEPT = 61904,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TASK_NO_FINISH", Value = 61905)]
      ERRNO_TASK_NO_FINISH = 61905,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TASK_ALREADY_FINISH", Value = 61906)]
      ERRNO_TASK_ALREADY_FINISH = 61906,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TASK_REWARD_ALREADY_PICK", Value = 61907)]
      ERRNO_TASK_REWARD_ALREADY_PICK = 61907,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TASK_STAR_LIMIT", Value = 61908)]
      ERRNO_TASK_STAR_LIMIT = 61908,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHAT_TOO_OFTEN", Value = 62001)]
      ERRNO_CHAT_TOO_OFTEN = 62001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHAT_NO_SOCIATY", Value = 62002)]
      ERRNO_CHAT_NO_SOCIATY = 62002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHAT_NO_TEAM", Value = 62003)]
      ERRNO_CHAT_NO_TEAM = 62003,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHAT_NOT_ONLINE", Value = 62004)]
      ERRNO_CHAT_NOT_ONLINE = 62004,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHAT_SILENT", Value = 62006)]
      ERRNO_CHAT_SILENT = 62006,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHAT_COUNTRY_SILENT", Value = 62017)]
      ERRNO_CHAT_COUNTRY_SILENT = 62017,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHAT_COUNTRY_CANNT_SILENT_1", Value = 62009)]
      ERRNO_CHAT_COUNTRY_CANNT_SILENT_1 = 62009,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHAT_COUNTRY_CANNT_SILENT_2", Value = 62010)]
      ERRNO_CHAT_COUNTRY_CANNT_SILENT_2 = 62010,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHAT_COUNTRY_MI", Value = 62011)]
      ERRNO_CHAT_COUNTRY_MI = 62011,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHAT_COUNTRY_POS", Value = 62012)]
      ERRNO_CHAT_COUNTRY_POS = 62012,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHAT_COUNTRY_NOT_SPOKER", Value = 62013)]
      ERRNO_CHAT_COUNTRY_NOT_SPOKER = 62013,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHAT_COUNTRY_NOT_SAME", Value = 62014)]
      ERRNO_CHAT_COUNTRY_NOT_SAME = 62014,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHAT_SILENT_OFFICIAL", Value = 62015)]
      ERRNO_CHAT_SILENT_OFFICIAL = 62015,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHAT_COUNTRY_IN_SILENT", Value = 62016)]
      ERRNO_CHAT_COUNTRY_IN_SILENT = 62016,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHAT_COUNTRY_TOO_OFTEN", Value = 62018)]
      ERRNO_CHAT_COUNTRY_TOO_OFTEN = 62018,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHAT_COUNTRY_IS_SPOKER", Value = 62019)]
      ERRNO_CHAT_COUNTRY_IS_SPOKER = 62019,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHAT_CALL_ROLE_JOB", Value = 62020)]
      ERRNO_CHAT_CALL_ROLE_JOB = 62020,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHAT_CALL_ROLE_CD", Value = 62021)]
      ERRNO_CHAT_CALL_ROLE_CD = 62021,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EXPEDITION_RESETTIMES_LIMIT", Value = 62201)]
      ERRNO_EXPEDITION_RESETTIMES_LIMIT = 62201,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EXPEDITION_HP_LIMIT", Value = 62202)]
      ERRNO_EXPEDITION_HP_LIMIT = 62202,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EXPEDITION_CHALLENGED_ALREADY", Value = 62203)]
      ERRNO_EXPEDITION_CHALLENGED_ALREADY = 62203,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EXPEDITION_FINISH_CHECK_FAILED", Value = 62204)]
      ERRNO_EXPEDITION_FINISH_CHECK_FAILED = 62204,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EXPEDITION_GETREWARD_LIMIT", Value = 62205)]
      ERRNO_EXPEDITION_GETREWARD_LIMIT = 62205,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EXPEDITION_ALREADY_GETREWARD", Value = 62206)]
      ERRNO_EXPEDITION_ALREADY_GETREWARD = 62206,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EXPEDITION_GETREWARD_UNDO", Value = 62211)]
      ERRNO_EXPEDITION_GETREWARD_UNDO = 62211,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EXPEDITION_ALREADY_SUMMON", Value = 62212)]
      ERRNO_EXPEDITION_ALREADY_SUMMON = 62212,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EXPEDITION_SWEEP_MAPID_LESS", Value = 62213)]
      ERRNO_EXPEDITION_SWEEP_MAPID_LESS = 62213,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_REDENVELOPE_TIMES_LIMIT", Value = 62301)]
      ERRNO_REDENVELOPE_TIMES_LIMIT = 62301,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_REDENVELOPE_LESS", Value = 62302)]
      ERRNO_REDENVELOPE_LESS = 62302,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_HAS_PICK", Value = 62303)]
      ERRNO_HAS_PICK = 62303,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_REDENVELOPE_EMPTY", Value = 62304)]
      ERRNO_REDENVELOPE_EMPTY = 62304,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_AVATAR_NOT_BUY", Value = 64001)]
      ERRNO_AVATAR_NOT_BUY = 64001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_AVATAR_ALREADY_BUY", Value = 64002)]
      ERRNO_AVATAR_ALREADY_BUY = 64002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_AVATAR_TYPE_WRONG", Value = 64003)]
      ERRNO_AVATAR_TYPE_WRONG = 64003,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_AVATAR_POS_VIP_LESS", Value = 64004)]
      ERRNO_AVATAR_POS_VIP_LESS = 64004,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_AVATAR_WING_VIP_LESS", Value = 64005)]
      ERRNO_AVATAR_WING_VIP_LESS = 64005,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_AVATAR_WING_EXP_LESS", Value = 64006)]
      ERRNO_AVATAR_WING_EXP_LESS = 64006,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_AVATAR_WING_NEED_ADV", Value = 64007)]
      ERRNO_AVATAR_WING_NEED_ADV = 64007,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_AVATAR_FOREVER", Value = 64008)]
      ERRNO_AVATAR_FOREVER = 64008,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CLIENT_LUA_NO_SUCH_CMD", Value = 65001)]
      ERRNO_CLIENT_LUA_NO_SUCH_CMD = 65001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_SIGN_TODAY_NOMORE", Value = 66001)]
      ERRNO_SIGN_TODAY_NOMORE = 66001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_FRIENDS_NOT_EXIST", Value = 66101)]
      ERROR_FRIENDS_NOT_EXIST = 66101,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_FRIENDS_NO_ROLE", Value = 66102)]
      ERROR_FRIENDS_NO_ROLE = 66102,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_FRIENDS_AREADY_FRIEND", Value = 66103)]
      ERROR_FRIENDS_AREADY_FRIEND = 66103,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_FRIENDS_NUM_LIMIT", Value = 66104)]
      ERROR_FRIENDS_NUM_LIMIT = 66104,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_FRIENDS_ADD_SELF", Value = 66105)]
      ERROR_FRIENDS_ADD_SELF = 66105,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_FRIENDS_RESOND_NONE", Value = 66106)]
      ERROR_FRIENDS_RESOND_NONE = 66106,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_FRIENDS_TARGET_NUM_LIMIT", Value = 66107)]
      ERROR_FRIENDS_TARGET_NUM_LIMIT = 66107,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_FRIENDS_ASSISTED", Value = 66108)]
      ERROR_FRIENDS_ASSISTED = 66108,

      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_FRIENDS_INVITED", Value = 66109)]
      ERROR_FRIENDS_INVITED = 66109,
			  
			[global::ProtoBuf.ProtoEnum(Name = @"ERROR_FRIENDS_BE_INVITED", Value = 66110)]
      ERROR_FRIENDS_BE_INVITED = 66110,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_FETTER_ISNOTOWN", Value = 66401)]
      ERROR_FETTER_ISNOTOWN = 66401,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_FETTER_LEVELLESS", Value = 66402)]
      ERROR_FETTER_LEVELLESS = 66402,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_FETTER_STARLESS", Value = 66403)]
      ERROR_FETTER_STARLESS = 66403,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_SENDFLOWERS_SENDEDTODAY", Value = 67001)]
      ERROR_SENDFLOWERS_SENDEDTODAY = 67001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_SENDFLOWERS_SEND_OWN", Value = 67002)]
      ERROR_SENDFLOWERS_SEND_OWN = 67002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_SENDFLOWERS_OPP_LEVEL_LESS", Value = 67003)]
      ERROR_SENDFLOWERS_OPP_LEVEL_LESS = 67003,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_NOT_EXIST", Value = 68001)]
      ERROR_GUILD_NOT_EXIST = 68001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_ALREADY_MEMBER", Value = 68002)]
      ERROR_GUILD_ALREADY_MEMBER = 68002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_NO_INVITE", Value = 68003)]
      ERROR_GUILD_NO_INVITE = 68003,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_MEMBER_FLOAT", Value = 68004)]
      ERROR_GUILD_MEMBER_FLOAT = 68004,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_APPLY_AGAIN", Value = 68005)]
      ERROR_GUILD_APPLY_AGAIN = 68005,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_NOT_MEMBER", Value = 68006)]
      ERROR_GUILD_NOT_MEMBER = 68006,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_PRIVILLEGE_LIMITE", Value = 68007)]
      ERROR_GUILD_PRIVILLEGE_LIMITE = 68007,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_NEEDNOT_LEADER", Value = 68008)]
      ERROR_GUILD_NEEDNOT_LEADER = 68008,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_JOB_INVILID", Value = 68009)]
      ERROR_GUILD_JOB_INVILID = 68009,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_GENERAL_FLOAT", Value = 68010)]
      ERROR_GUILD_GENERAL_FLOAT = 68010,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_RECRUIt_INTERVAL", Value = 68011)]
      ERROR_GUILD_RECRUIt_INTERVAL = 68011,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_NEWER_FIGHT", Value = 68012)]
      ERROR_GUILD_NEWER_FIGHT = 68012,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_NAME_DUPLICATION", Value = 68013)]
      ERROR_GUILD_NAME_DUPLICATION = 68013,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_HAVE_GUILD", Value = 68014)]
      ERROR_GUILD_HAVE_GUILD = 68014,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_HAVE_NO_GUILD", Value = 68015)]
      ERROR_GUILD_HAVE_NO_GUILD = 68015,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_IS_TRAITOR", Value = 68016)]
      ERROR_GUILD_IS_TRAITOR = 68016,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_LEVEL_LACK", Value = 68017)]
      ERROR_GUILD_LEVEL_LACK = 68017,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_PANTAOHUI_OPENED", Value = 68018)]
      ERROR_GUILD_PANTAOHUI_OPENED = 68018,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_VICE_LEADER_FLOAT", Value = 68019)]
      ERROR_GUILD_VICE_LEADER_FLOAT = 68019,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_DONATE_TIMES", Value = 68020)]
      ERROR_GUILD_DONATE_TIMES = 68020,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_EXP_ROLE_NUMS", Value = 68021)]
      ERROR_GUILD_EXP_ROLE_NUMS = 68021,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_EAT_PANTAO_TIMES_LESS", Value = 68022)]
      ERROR_EAT_PANTAO_TIMES_LESS = 68022,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_ESCORT_PROTECT_HAS_OPENED", Value = 68023)]
      ERROR_ESCORT_PROTECT_HAS_OPENED = 68023,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_SALARY_LESS", Value = 68024)]
      ERROR_GUILD_SALARY_LESS = 68024,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_OPEN_PANTAO_TIME", Value = 68025)]
      ERROR_OPEN_PANTAO_TIME = 68025,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_MAIL_TIMES", Value = 68026)]
      ERROR_GUILD_MAIL_TIMES = 68026,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_COLLECTION_OPENED", Value = 68027)]
      ERROR_GUILD_COLLECTION_OPENED = 68027,

      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_KEEPGUILD_NOT_EXIST", Value = 68040)]
      ERROR_GUILD_KEEPGUILD_NOT_EXIST = 68040,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GUILD_CREATE_KEEPGUILD_TIME_LIMIT", Value = 68041)]
      ERROR_GUILD_CREATE_KEEPGUILD_TIME_LIMIT = 68041,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_FISH_TIMES_LIMIT", Value = 69001)]
      ERRNO_FISH_TIMES_LIMIT = 69001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_FISH_NO_TIMES", Value = 69002)]
      ERRNO_FISH_NO_TIMES = 69002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_FISH_REFRESH_TARGET", Value = 69003)]
      ERRNO_FISH_REFRESH_TARGET = 69003,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_FISH_TARGET_FINISHED", Value = 69004)]
      ERRNO_FISH_TARGET_FINISHED = 69004,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_FISH_BUY_BAIT_TIMES_LIMIT", Value = 69005)]
      ERRNO_FISH_BUY_BAIT_TIMES_LIMIT = 69005,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_FISH_ROD_LOCK", Value = 69006)]
      ERRNO_FISH_ROD_LOCK = 69006,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_FISH_ROD_UNLOCK", Value = 69007)]
      ERRNO_FISH_ROD_UNLOCK = 69007,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_FISH_NOT_FINISH_TARGET", Value = 69008)]
      ERRNO_FISH_NOT_FINISH_TARGET = 69008,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_FISH_NOT_GET_REWARD", Value = 69009)]
      ERRNO_FISH_NOT_GET_REWARD = 69009,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_FISH_BUY_BAIT_TIMES_LESS", Value = 69010)]
      ERRNO_FISH_BUY_BAIT_TIMES_LESS = 69010,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_WHEELWAR_CARD_LESS", Value = 70001)]
      ERRNO_WHEELWAR_CARD_LESS = 70001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_WHEELWAR_CARD_LIMIT", Value = 70002)]
      ERRNO_WHEELWAR_CARD_LIMIT = 70002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_WHEELWAR_GET_REWARD_LIMIT", Value = 70003)]
      ERRNO_WHEELWAR_GET_REWARD_LIMIT = 70003,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_WHEELWAR_HAS_REWARD_NO_JOIN", Value = 70004)]
      ERRNO_WHEELWAR_HAS_REWARD_NO_JOIN = 70004,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GUILD_DICE_BUY_TIMES_LESS", Value = 71001)]
      ERRNO_GUILD_DICE_BUY_TIMES_LESS = 71001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GUILD_DICE_GET_REWARD_ALREADY", Value = 71002)]
      ERRNO_GUILD_DICE_GET_REWARD_ALREADY = 71002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GUILD_DICE_GET_REWARD_LIMIT", Value = 71003)]
      ERRNO_GUILD_DICE_GET_REWARD_LIMIT = 71003,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GUILD_DICE_SURPLUS_TIMES_LESS", Value = 71004)]
      ERRNO_GUILD_DICE_SURPLUS_TIMES_LESS = 71004,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GUILD_DICE_PASS_ALL_MAPS", Value = 71005)]
      ERRNO_GUILD_DICE_PASS_ALL_MAPS = 71005,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GUILD_PWORLD_MAP_PASS_ALREADY", Value = 72001)]
      ERRNO_GUILD_PWORLD_MAP_PASS_ALREADY = 72001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GUILD_PWORLD_MAP_CHALLENGE_ALREADY", Value = 72002)]
      ERRNO_GUILD_PWORLD_MAP_CHALLENGE_ALREADY = 72002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GUILD_PWORLD_CITY_PASS_ALREADY", Value = 72003)]
      ERRNO_GUILD_PWORLD_CITY_PASS_ALREADY = 72003,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GUILD_PWORLD_BUY_CHALLENGE_TIMES_LIMIT", Value = 72004)]
      ERRNO_GUILD_PWORLD_BUY_CHALLENGE_TIMES_LIMIT = 72004,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GUILD_PWORLD_BUY_INSPIRE_TIMES_LIMIT", Value = 72005)]
      ERRNO_GUILD_PWORLD_BUY_INSPIRE_TIMES_LIMIT = 72005,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GUILD_PWORLD_CHALLENGEING", Value = 72006)]
      ERRNO_GUILD_PWORLD_CHALLENGEING = 72006,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GUILD_PWORLD_TWO_CITY_CHALLENGEING", Value = 72007)]
      ERRNO_GUILD_PWORLD_TWO_CITY_CHALLENGEING = 72007,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GUILD_PWORLD_CITY_CLOSE", Value = 72008)]
      ERRNO_GUILD_PWORLD_CITY_CLOSE = 72008,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GUILD_PWORLD_TIMES_LESS", Value = 72009)]
      ERRNO_GUILD_PWORLD_TIMES_LESS = 72009,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GUILD_PWORLD_RESET_TIMES_LESS", Value = 72012)]
      ERRNO_GUILD_PWORLD_RESET_TIMES_LESS = 72012,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GUILD_MINE_TIMES_LESS", Value = 72013)]
      ERRNO_GUILD_MINE_TIMES_LESS = 72013,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GUILD_PWORLD_TIMEOUT", Value = 72014)]
      ERRNO_GUILD_PWORLD_TIMEOUT = 72014,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GUILD_GOD_TIMES_LESS", Value = 72015)]
      ERRNO_GUILD_GOD_TIMES_LESS = 72015,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_NOT_ALLOW_DISSOLVE_IN_GUILD_PWORLD", Value = 72021)]
      ERRNO_NOT_ALLOW_DISSOLVE_IN_GUILD_PWORLD = 72021,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_NOT_ALLOW_KICK_IN_GUILD_PWORLD", Value = 72022)]
      ERRNO_NOT_ALLOW_KICK_IN_GUILD_PWORLD = 72022,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GIFT_BAG_CODE_NOT_EXIST", Value = 73001)]
      ERROR_GIFT_BAG_CODE_NOT_EXIST = 73001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GIFT_BAG_CODE_EXCHANGED", Value = 73002)]
      ERROR_GIFT_BAG_CODE_EXCHANGED = 73002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GIFT_BAG_CODE_CHANNEL_ERROR", Value = 73003)]
      ERROR_GIFT_BAG_CODE_CHANNEL_ERROR = 73003,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GIFT_BAG_NOT_EXIST", Value = 73004)]
      ERROR_GIFT_BAG_NOT_EXIST = 73004,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GIFT_BAG_TIMEOUT", Value = 73005)]
      ERROR_GIFT_BAG_TIMEOUT = 73005,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_GIFT_BAG_EXCHANGED", Value = 73006)]
      ERROR_GIFT_BAG_EXCHANGED = 73006,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_SUPER_VIP_TIME_OUT", Value = 73007)]
      ERROR_SUPER_VIP_TIME_OUT = 73007,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_SNATCH_OPPONENT_ONLINE", Value = 74001)]
      ERRNO_SNATCH_OPPONENT_ONLINE = 74001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_SNATCH_OPPONENT_REFRESH_TIME", Value = 74002)]
      ERRNO_SNATCH_OPPONENT_REFRESH_TIME = 74002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_SNATCH_OPPONENT_ITEM_LESS", Value = 74003)]
      ERRNO_SNATCH_OPPONENT_ITEM_LESS = 74003,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_SNATCH_ITEM_LESS", Value = 74004)]
      ERRNO_SNATCH_ITEM_LESS = 74004,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_SNATCH_POWER_LESS", Value = 74005)]
      ERRNO_SNATCH_POWER_LESS = 74005,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GUIDE_ALREADY_REWARDED", Value = 75001)]
      ERRNO_GUIDE_ALREADY_REWARDED = 75001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PHALANX_LEVEL_INCRECT", Value = 76001)]
      ERRNO_PHALANX_LEVEL_INCRECT = 76001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PHALANX_LEVEL_LESS", Value = 76002)]
      ERRNO_PHALANX_LEVEL_LESS = 76002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PHALANX_SPACE_INCRECT", Value = 76003)]
      ERRNO_PHALANX_SPACE_INCRECT = 76003,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PHALANX_SPACE_LESS", Value = 76004)]
      ERRNO_PHALANX_SPACE_LESS = 76004,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PHALANX_PROP_LESS", Value = 76005)]
      ERRNO_PHALANX_PROP_LESS = 76005,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PHALANX_CARD_LESS", Value = 76006)]
      ERRNO_PHALANX_CARD_LESS = 76006,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TWORLD_NO_TEAM", Value = 77001)]
      ERRNO_TWORLD_NO_TEAM = 77001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TWORLD_TEAM_FULL", Value = 77002)]
      ERRNO_TWORLD_TEAM_FULL = 77002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TWORLD_TEAM_STARTED", Value = 77003)]
      ERRNO_TWORLD_TEAM_STARTED = 77003,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TWORLD_NOT_MEMBER", Value = 77004)]
      ERRNO_TWORLD_NOT_MEMBER = 77004,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TWORLD_NOT_LEADER", Value = 77005)]
      ERRNO_TWORLD_NOT_LEADER = 77005,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TWORLD_HAVE_TEAM", Value = 77006)]
      ERRNO_TWORLD_HAVE_TEAM = 77006,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TWORLD_REWARD_FULL", Value = 77007)]
      ERRNO_TWORLD_REWARD_FULL = 77007,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TWORLD_NO_SUIT_TEAM", Value = 77008)]
      ERRNO_TWORLD_NO_SUIT_TEAM = 77008,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TWORLD_NOT_ALL_READY", Value = 77009)]
      ERRNO_TWORLD_NOT_ALL_READY = 77009,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TWORLD_ID_ERROR", Value = 77101)]
      ERRNO_TWORLD_ID_ERROR = 77101,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TWORLD_NOT_START", Value = 77010)]
      ERRNO_TWORLD_NOT_START = 77010,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TWORLD_CANNT_RELIVE", Value = 77011)]
      ERRNO_TWORLD_CANNT_RELIVE = 77011,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TWORLD_NO_TIMES", Value = 77012)]
      ERRNO_TWORLD_NO_TIMES = 77012,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TWORLD_RESET_REWARD", Value = 77013)]
      ERRNO_TWORLD_RESET_REWARD = 77013,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TWORLD_NOT_ALLOW_JOIN", Value = 77014)]
      ERRNO_TWORLD_NOT_ALLOW_JOIN = 77014,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TWORLD_MEMBER_NUM", Value = 77015)]
      ERRNO_TWORLD_MEMBER_NUM = 77015,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_TWORLD_MEMBER_LEVEL", Value = 77016)]
      ERRNO_TWORLD_MEMBER_LEVEL = 77016,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PAY_ORDER_ERROR", Value = 78001)]
      ERRNO_PAY_ORDER_ERROR = 78001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GM_ACTIVITY_EXCHANGE_LIMIT", Value = 79001)]
      ERRNO_GM_ACTIVITY_EXCHANGE_LIMIT = 79001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GM_ACTIVITY_EXCHANGE_SLIMIT", Value = 79002)]
      ERRNO_GM_ACTIVITY_EXCHANGE_SLIMIT = 79002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GM_ACTIVITY_EXCHANGE_ITEM", Value = 79003)]
      ERRNO_GM_ACTIVITY_EXCHANGE_ITEM = 79003,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GM_ACTIVITY_RANK_EXCLUDED", Value = 79004)]
      ERRNO_GM_ACTIVITY_RANK_EXCLUDED = 79004,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GM_ACTIVITY_REWARD_ALREADY_PICED", Value = 79005)]
      ERRNO_GM_ACTIVITY_REWARD_ALREADY_PICED = 79005,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GM_ACTIVITY_REWARD_FIGHT_LESS", Value = 79006)]
      ERRNO_GM_ACTIVITY_REWARD_FIGHT_LESS = 79006,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GM_ACTIVITY_REWARD_CHARGE_LESS", Value = 79007)]
      ERRNO_GM_ACTIVITY_REWARD_CHARGE_LESS = 79007,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GM_ACTIVITY_REWARD_ONLINE_DAYS_LESS", Value = 79008)]
      ERRNO_GM_ACTIVITY_REWARD_ONLINE_DAYS_LESS = 79008,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GM_ACTIVITY_REWARD_BASE_NOT_BUY", Value = 79009)]
      ERRNO_GM_ACTIVITY_REWARD_BASE_NOT_BUY = 79009,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GM_ACTIVITY_COND_NOT_REACHED", Value = 79010)]
      ERRNO_GM_ACTIVITY_COND_NOT_REACHED = 79010,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GM_ACTIVITY_WRONG_CONF", Value = 79011)]
      ERRNO_GM_ACTIVITY_WRONG_CONF = 79011,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GM_ACTIVITY_ALREADY_SEND_REWARD", Value = 79015)]
      ERRNO_GM_ACTIVITY_ALREADY_SEND_REWARD = 79015,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GM_ACTIVITY_TARGET_LACK", Value = 79016)]
      ERRNO_GM_ACTIVITY_TARGET_LACK = 79016,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_SHOP_NOT_UPDATETIME", Value = 80001)]
      ERRNO_SHOP_NOT_UPDATETIME = 80001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_SHOP_NOT_OWN_ID", Value = 80002)]
      ERRNO_SHOP_NOT_OWN_ID = 80002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_SHOP_LEVEL_LESS", Value = 80003)]
      ERRNO_SHOP_LEVEL_LESS = 80003,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_DIAMOND_REAPEAT_BUY", Value = 90001)]
      ERRNO_DIAMOND_REAPEAT_BUY = 90001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_DIAMOND_ALREADY_HAVE_YUEKA", Value = 91002)]
      ERRNO_DIAMOND_ALREADY_HAVE_YUEKA = 91002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_DIAMOND_ALREADY_HAVE_ZHIZUNKA", Value = 91003)]
      ERRNO_DIAMOND_ALREADY_HAVE_ZHIZUNKA = 91003,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_DIAMOND_IOS_BUY_FAIL", Value = 91004)]
      ERRNO_DIAMOND_IOS_BUY_FAIL = 91004,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PLAYER_CAN_NOT_BUY", Value = 91005)]
      ERRNO_PLAYER_CAN_NOT_BUY = 91005,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GWAR_SIEGE_NOT_ENTER", Value = 92001)]
      ERRNO_GWAR_SIEGE_NOT_ENTER = 92001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GWAR_SIEGE_INSPIRE_MAX", Value = 92002)]
      ERRNO_GWAR_SIEGE_INSPIRE_MAX = 92002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GWAR_SIEGE_DEADED", Value = 92003)]
      ERRNO_GWAR_SIEGE_DEADED = 92003,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GWAR_SIEGE_NOT_START", Value = 92004)]
      ERRNO_GWAR_SIEGE_NOT_START = 92004,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GWAR_SIEGE_NOT_END", Value = 92005)]
      ERRNO_GWAR_SIEGE_NOT_END = 92005,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GWAR_SIEGE_NOT_JOIN", Value = 92006)]
      ERRNO_GWAR_SIEGE_NOT_JOIN = 92006,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GWAR_DUEL_NOT_FINALIST", Value = 92101)]
      ERRNO_GWAR_DUEL_NOT_FINALIST = 92101,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GWAR_DUEL_ROUND_ERROR", Value = 92102)]
      ERRNO_GWAR_DUEL_ROUND_ERROR = 92102,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GWAR_DUEL_ROUND_UNDERWAY", Value = 92103)]
      ERRNO_GWAR_DUEL_ROUND_UNDERWAY = 92103,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GWAR_DUEL_TURN_UNDERWAY", Value = 92104)]
      ERRNO_GWAR_DUEL_TURN_UNDERWAY = 92104,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GWAR_DUEL_UNDERWAY", Value = 92105)]
      ERRNO_GWAR_DUEL_UNDERWAY = 92105,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GWAR_DUEL_FIGHT_NOT_START", Value = 92106)]
      ERRNO_GWAR_DUEL_FIGHT_NOT_START = 92106,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GWAR_DUEL_FIGHT_OVER", Value = 92107)]
      ERRNO_GWAR_DUEL_FIGHT_OVER = 92107,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_GUILD_ESCORT_NO_CARRIAGE", Value = 93001)]
      ERRNOR_GUILD_ESCORT_NO_CARRIAGE = 93001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_GUILD_ESCORT_HAS_REWARD", Value = 93002)]
      ERRNOR_GUILD_ESCORT_HAS_REWARD = 93002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_GUILD_ESCORT_ESCORTING", Value = 93003)]
      ERRNOR_GUILD_ESCORT_ESCORTING = 93003,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_GUILD_ESCORT_TIMES_LIMIT", Value = 93004)]
      ERRNOR_GUILD_ESCORT_TIMES_LIMIT = 93004,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_GUILD_ESCORT_GRAB_TIMES_LIMIT", Value = 93005)]
      ERRNOR_GUILD_ESCORT_GRAB_TIMES_LIMIT = 93005,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_GUILD_ESCORT_GRABBED_TIMES_LIMIT", Value = 93006)]
      ERRNOR_GUILD_ESCORT_GRABBED_TIMES_LIMIT = 93006,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_GUILD_ESCORT_OPP_NO_ESCORTING", Value = 93007)]
      ERRNOR_GUILD_ESCORT_OPP_NO_ESCORTING = 93007,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_GUILD_ESCORT_GRABBING", Value = 93008)]
      ERRNOR_GUILD_ESCORT_GRABBING = 93008,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_GUILD_ESCORT_OPP_GRABBED", Value = 93009)]
      ERRNOR_GUILD_ESCORT_OPP_GRABBED = 93009,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_GUILD_ESCORT_OPP_PROTECTING", Value = 93010)]
      ERRNOR_GUILD_ESCORT_OPP_PROTECTING = 93010,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_GUILD_ESCORT_QUICK_GRAB_LIMIT", Value = 93011)]
      ERRNOR_GUILD_ESCORT_QUICK_GRAB_LIMIT = 93011,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_GUILD_ESCORT_BEST_CARRIAGE", Value = 93012)]
      ERRNOR_GUILD_ESCORT_BEST_CARRIAGE = 93012,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_GUILD_ESCORT_NO_REWARD", Value = 93013)]
      ERRNOR_GUILD_ESCORT_NO_REWARD = 93013,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_GUILD_ESCORT_NO_ESCORTING", Value = 93014)]
      ERRNOR_GUILD_ESCORT_NO_ESCORTING = 93014,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_GUILD_ESCORT_SAME_GID", Value = 93015)]
      ERRNOR_GUILD_ESCORT_SAME_GID = 93015,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_GUILD_ESCORT_GRABBING_NO_ESCORT", Value = 93016)]
      ERRNOR_GUILD_ESCORT_GRABBING_NO_ESCORT = 93016,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_ESCORT_INSUREANCE_AGAIN", Value = 93201)]
      ERRNO_ESCORT_INSUREANCE_AGAIN = 93201,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_ESCORT_NO_IN_TIME", Value = 93202)]
      ERRNO_ESCORT_NO_IN_TIME = 93202,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_TOWER_LAYER_ERROR", Value = 94001)]
      ERRNOR_TOWER_LAYER_ERROR = 94001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_TOWER_RESET_TIMES_LIMIT", Value = 94002)]
      ERRNOR_TOWER_RESET_TIMES_LIMIT = 94002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_TOWER_HIGHEST_LAYER", Value = 94003)]
      ERRNOR_TOWER_HIGHEST_LAYER = 94003,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_TOWER_TYPE_LIMIT", Value = 94004)]
      ERRNOR_TOWER_TYPE_LIMIT = 94004,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_TITLE_ACTIVITED", Value = 94101)]
      ERRNOR_TITLE_ACTIVITED = 94101,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_TITLE_CONDITION", Value = 94102)]
      ERRNOR_TITLE_CONDITION = 94102,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_PET_ALREADY_ACTIVE", Value = 95001)]
      ERRNOR_PET_ALREADY_ACTIVE = 95001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_PET_NOT_ACTIVE", Value = 95002)]
      ERRNOR_PET_NOT_ACTIVE = 95002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_PET_STARLEVEL_LESS", Value = 95003)]
      ERRNOR_PET_STARLEVEL_LESS = 95003,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_PET_STAR_UP_FAILLUCK", Value = 95004)]
      ERRNOR_PET_STAR_UP_FAILLUCK = 95004,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_PET_STAR_UP_FAIL", Value = 95005)]
      ERRNOR_PET_STAR_UP_FAIL = 95005,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_PET_LEVEL_BIGGER_THAN_ROLE", Value = 95006)]
      ERRNOR_PET_LEVEL_BIGGER_THAN_ROLE = 95006,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_PET_MAX_LEVEL", Value = 95007)]
      ERRNOR_PET_MAX_LEVEL = 95007,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_PET_STARLEVEL_LIMIT", Value = 95008)]
      ERRNOR_PET_STARLEVEL_LIMIT = 95008,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_PET_LEVEL_LESS", Value = 95009)]
      ERRNOR_PET_LEVEL_LESS = 95009,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_PET_ON_FIGHT", Value = 95010)]
      ERRNOR_PET_ON_FIGHT = 95010,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_PET_ALREADY_HAVE_SKILL", Value = 95011)]
      ERRNOR_PET_ALREADY_HAVE_SKILL = 95011,
			
			[global::ProtoBuf.ProtoEnum(Name = @"ERRNOR_PET_RANDOM_SKILL_IS_ZREO", Value = 95012)]
      ERRNOR_PET_RANDOM_SKILL_IS_ZREO = 95012,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PVP_DOOR_ERROR", Value = 96001)]
      ERRNO_PVP_DOOR_ERROR = 96001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PVP_INVITE_TIMEOUT", Value = 96002)]
      ERRNO_PVP_INVITE_TIMEOUT = 96002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PVP_INVITE_NONE", Value = 96003)]
      ERRNO_PVP_INVITE_NONE = 96003,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PVP_INVITE_IN_BEINVITE", Value = 96004)]
      ERRNO_PVP_INVITE_IN_BEINVITE = 96004,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PVP_INVITE_AGAIN", Value = 96005)]
      ERRNO_PVP_INVITE_AGAIN = 96005,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHANLLENGE_PLAYER_NO_FIGHT", Value = 96101)]
      ERRNO_CHANLLENGE_PLAYER_NO_FIGHT = 96101,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHANLLENGE_READY_TIMEOUT", Value = 96102)]
      ERRNO_CHANLLENGE_READY_TIMEOUT = 96102,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHANLLENGE_DEAD", Value = 96103)]
      ERRNO_CHANLLENGE_DEAD = 96103,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHANLLENGE_TARGET_ERROR", Value = 96104)]
      ERRNO_CHANLLENGE_TARGET_ERROR = 96104,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHANLLENGE_ENDED", Value = 96105)]
      ERRNO_CHANLLENGE_ENDED = 96105,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHANLLENGE_NO_END", Value = 96106)]
      ERRNO_CHANLLENGE_NO_END = 96106,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHANLLENGE_IN_BATTLE", Value = 96107)]
      ERRNO_CHANLLENGE_IN_BATTLE = 96107,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CHANLLENGE_NOT_READY", Value = 96108)]
      ERRNO_CHANLLENGE_NOT_READY = 96108,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_ATK_ERROR", Value = 97001)]
      ERRNO_ATK_ERROR = 97001,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_BATTLE_IN_ROOM", Value = 98001)]
      ERRNO_BATTLE_IN_ROOM = 98001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_BATTLE_NO_ROOM", Value = 98002)]
      ERRNO_BATTLE_NO_ROOM = 98002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_BATTLE_ROOM_NOT_EXIST", Value = 98003)]
      ERRNO_BATTLE_ROOM_NOT_EXIST = 98003,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_BATTLE_NOT_ALL_READY", Value = 98004)]
      ERRNO_BATTLE_NOT_ALL_READY = 98004,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_BATTLE_ROOM_FULL", Value = 98005)]
      ERRNO_BATTLE_ROOM_FULL = 98005,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_BATTLE_CLOSED", Value = 98006)]
      ERRNO_BATTLE_CLOSED = 98006,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_BATTLE_IN_WAR", Value = 980011)]
      ERRNO_BATTLE_IN_WAR = 980011,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_BATTLE_NOT_IN_WAR", Value = 980012)]
      ERRNO_BATTLE_NOT_IN_WAR = 980012,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_BATTLE_SERVER_BUSY", Value = 980013)]
      ERRNO_BATTLE_SERVER_BUSY = 980013,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_SVIP_LEVEL_WRONG", Value = 981001)]
      ERRNO_SVIP_LEVEL_WRONG = 981001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_RECALL_OVERTIME", Value = 99001)]
      ERRNO_RECALL_OVERTIME = 99001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_RECALL_NOT_BEGIN", Value = 99002)]
      ERRNO_RECALL_NOT_BEGIN = 99002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_RECALL_A_LEVEL_LESS", Value = 99003)]
      ERRNO_RECALL_A_LEVEL_LESS = 99003,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_RECALL_B_LEVEL_LESS", Value = 99004)]
      ERRNO_RECALL_B_LEVEL_LESS = 99004,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_RECALL_A_COMBO_LOGIN", Value = 99005)]
      ERRNO_RECALL_A_COMBO_LOGIN = 99005,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_RECALL_B_COMBO_LOGIN", Value = 99006)]
      ERRNO_RECALL_B_COMBO_LOGIN = 99006,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_RECALL_B_BE_CALLED", Value = 99007)]
      ERRNO_RECALL_B_BE_CALLED = 99007,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_RECALL_A_CALL_TIMES", Value = 99008)]
      ERRNO_RECALL_A_CALL_TIMES = 99008,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_RECALL_B_NOT_LOSE", Value = 99009)]
      ERRNO_RECALL_B_NOT_LOSE = 99009,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_RECALL_NO_BECALL", Value = 99010)]
      ERRNO_RECALL_NO_BECALL = 99010,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_RECALL_BIND_AGAIN", Value = 99011)]
      ERRNO_RECALL_BIND_AGAIN = 99011,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_RECALL_SELF", Value = 99012)]
      ERRNO_RECALL_SELF = 99012,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_LADDER1_MATCHING", Value = 982001)]
      ERRNO_LADDER1_MATCHING = 982001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_LADDER1_STARTING", Value = 982002)]
      ERRNO_LADDER1_STARTING = 982002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_LADDER1_MATCH_TIMEOUT", Value = 982003)]
      ERRNO_LADDER1_MATCH_TIMEOUT = 982003,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_LADDER1_NO_MATCHING", Value = 982004)]
      ERRNO_LADDER1_NO_MATCHING = 982004,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_LADDER1_MULTIPLE_TIME", Value = 982005)]
      ERRNO_LADDER1_MULTIPLE_TIME = 982005,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_LADDER1_NOT_START_TIME", Value = 982007)]
      ERRNO_LADDER1_NOT_START_TIME = 982007,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_LADDER1_IN_PVP3", Value = 982008)]
      ERRNO_LADDER1_IN_PVP3 = 982008,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GBOSS_FIGHTING", Value = 1000001)]
      ERRNO_GBOSS_FIGHTING = 1000001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GBOSS_MAX_NUM", Value = 1000002)]
      ERRNO_GBOSS_MAX_NUM = 1000002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GBOSS_ENTER_DEAD", Value = 1000003)]
      ERRNO_GBOSS_ENTER_DEAD = 1000003,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GBOSS_CANNT_SELECT", Value = 1000004)]
      ERRNO_GBOSS_CANNT_SELECT = 1000004,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GBOSS_NO_FIGHTING", Value = 1000005)]
      ERRNO_GBOSS_NO_FIGHTING = 1000005,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GBOSS_TIMES_LACK", Value = 1000006)]
      ERRNO_GBOSS_TIMES_LACK = 1000006,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GBOSS_NO_SELECT", Value = 1000007)]
      ERRNO_GBOSS_NO_SELECT = 1000007,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GBOSS_WEEK_PASSED", Value = 1000008)]
      ERRNO_GBOSS_WEEK_PASSED = 1000008,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GBOSS_ROLE_TIMES", Value = 1000009)]
      ERRNO_GBOSS_ROLE_TIMES = 1000009,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GBOSS_DEAD_TIMES", Value = 1000010)]
      ERRNO_GBOSS_DEAD_TIMES = 1000010,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GBOSS_DISSOLVE_IN_WAR", Value = 1000011)]
      ERRNO_GBOSS_DISSOLVE_IN_WAR = 1000011,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_GBOSS_NOT_IN_TIME", Value = 1000012)]
      ERRNO_GBOSS_NOT_IN_TIME = 1000012,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_PVE_IN_WAR", Value = 1010001)]
      ERRNO_PVE_IN_WAR = 1010001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_AREA_ID_ERROR", Value = 983001)]
      ERRNO_AREA_ID_ERROR = 983001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_AREA_FREE_DIAMOND_TIMES", Value = 983002)]
      ERRNO_AREA_FREE_DIAMOND_TIMES = 983002,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_AREA_RELIVE_STRONG_TIMES", Value = 983003)]
      ERRNO_AREA_RELIVE_STRONG_TIMES = 983003,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_AREA_NOT_IN_SAME_CELL", Value = 983004)]
      ERRNO_AREA_NOT_IN_SAME_CELL = 983004,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_AREA_RTMONSTER_ERROR", Value = 983005)]
      ERRNO_AREA_RTMONSTER_ERROR = 983005,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_AREA_BOSS_DEADED", Value = 983006)]
      ERRNO_AREA_BOSS_DEADED = 983006,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_AREA_RTMONSTER_REWARED", Value = 983007)]
      ERRNO_AREA_RTMONSTER_REWARED = 983007,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_AREA_RTMONSTER_TIMES", Value = 983008)]
      ERRNO_AREA_RTMONSTER_TIMES = 983008,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_COUNTRY_SALARY_ALREADY_PICKED", Value = 983101)]
      ERRNO_COUNTRY_SALARY_ALREADY_PICKED = 983101,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_COUNTRY_JOB_NOT_MATCH", Value = 983102)]
      ERRNO_COUNTRY_JOB_NOT_MATCH = 983102,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_COUNTRY_IN_WAR", Value = 983103)]
      ERRNO_COUNTRY_IN_WAR = 983103,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_COUNTRY_NOT_MATCH", Value = 983104)]
      ERRNO_COUNTRY_NOT_MATCH = 983104,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_COUNTRY_IMMIGRAGE_CD", Value = 983105)]
      ERRNO_COUNTRY_IMMIGRAGE_CD = 983105,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_COUNTRY_FEATS_LESS", Value = 983106)]
      ERRNO_COUNTRY_FEATS_LESS = 983106,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_COUNTRY_NO_SUCH_MEMBER", Value = 983107)]
      ERRNO_COUNTRY_NO_SUCH_MEMBER = 983107,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_COUNTRY_TREASURY_LESS", Value = 983108)]
      ERRNO_COUNTRY_TREASURY_LESS = 983108,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_COUNTRY_JOB_PRIVILEGE_LESS", Value = 983109)]
      ERRNO_COUNTRY_JOB_PRIVILEGE_LESS = 983109,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_COUNTRY_NOT_IN_TIME", Value = 983110)]
      ERRNO_COUNTRY_NOT_IN_TIME = 983110,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_COUNTRY_HAS_BEEN_KING", Value = 983111)]
      ERRNO_COUNTRY_HAS_BEEN_KING = 983111,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_COUNTRY_HAS_BEEN_ENROLL", Value = 983112)]
      ERRNO_COUNTRY_HAS_BEEN_ENROLL = 983112,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_COUNTRY_ENROLL_LEVEL_LESS", Value = 983113)]
      ERRNO_COUNTRY_ENROLL_LEVEL_LESS = 983113,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_COUNTRY_TREASURY_REWARD_ERROR", Value = 983114)]
      ERRNO_COUNTRY_TREASURY_REWARD_ERROR = 983114,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_COUNTRY_NO_KING", Value = 983115)]
      ERRNO_COUNTRY_NO_KING = 983115,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_COUNTRY_KING_ELECT_NUM_ERROR", Value = 983116)]
      ERRNO_COUNTRY_KING_ELECT_NUM_ERROR = 983116,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_COUNTRY_IMMIGRAGE_NUM", Value = 983117)]
      ERRNO_COUNTRY_IMMIGRAGE_NUM = 983117,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_COUNTRY_WORKSHOP_NOTOPENED", Value = 983118)]
      ERROR_COUNTRY_WORKSHOP_NOTOPENED = 983118,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_COUNTRY_CONTRIBUTION_REWARD_NOTUP", Value = 983119)]
      ERROR_COUNTRY_CONTRIBUTION_REWARD_NOTUP = 983119,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_COUNTRY_CONTRIBUTION_REWARD_LIMIT", Value = 983120)]
      ERROR_COUNTRY_CONTRIBUTION_REWARD_LIMIT = 983120,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERROR_COUNTRY_COMPOSE_TIMES_LIMIT", Value = 983121)]
      ERROR_COUNTRY_COMPOSE_TIMES_LIMIT = 983121,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_ACTIVE_REWARD_RECEIVED", Value = 1020001)]
      ERRNO_ACTIVE_REWARD_RECEIVED = 1020001,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_ACTIVE_LESS", Value = 1020002)]
      ERRNO_ACTIVE_LESS = 1020002,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_MALL_ITEM_NOT_EXIST", Value = 1030001)]
      ERRNO_MALL_ITEM_NOT_EXIST = 1030001,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EQUIP_NOT_EXIST", Value = 1031101)]
      ERRNO_EQUIP_NOT_EXIST = 1031101,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EQUIP_SET_ERROR", Value = 1031102)]
      ERRNO_EQUIP_SET_ERROR = 1031102,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EQUIP_NOT_ACVIVE", Value = 1031103)]
      ERRNO_EQUIP_NOT_ACVIVE = 1031103,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EQUIP_CANNT_COMPOSE", Value = 1031104)]
      ERRNO_EQUIP_CANNT_COMPOSE = 1031104,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EQUIP_LEVEL_LESS", Value = 1031105)]
      ERRNO_EQUIP_LEVEL_LESS = 1031105,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EQUIP_MAX_AWAKE", Value = 1031106)]
      ERRNO_EQUIP_MAX_AWAKE = 1031106,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EQUIP_QUENCHING_EQUIPED", Value = 1031107)]
      ERRNO_EQUIP_QUENCHING_EQUIPED = 1031107,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EQUIP_QUENCHING_NOT_EQUIPED", Value = 1031108)]
      ERRNO_EQUIP_QUENCHING_NOT_EQUIPED = 1031108,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EQUIP_QUENCHING_PARAM", Value = 1031109)]
      ERRNO_EQUIP_QUENCHING_PARAM = 1031109,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EQUIP_TIMEOUT", Value = 1031110)]
      ERRNO_EQUIP_TIMEOUT = 1031110,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EQUIP_TIMES_LIMIT", Value = 1031111)]
      ERRNO_EQUIP_TIMES_LIMIT = 1031111,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EQUIP_TIMES_LESS", Value = 1031112)]
      ERRNO_EQUIP_TIMES_LESS = 1031112,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_MOUNT_NOT_EXISTS", Value = 1031113)]
      ERRNO_MOUNT_NOT_EXISTS = 1031113,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_MOUNT_NOT_WEAR", Value = 1031114)]
      ERRNO_MOUNT_NOT_WEAR = 1031114,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_MOUNT_HAS_ACTIVE", Value = 1031115)]
      ERRNO_MOUNT_HAS_ACTIVE = 1031115,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_MOUNT_FOREVER", Value = 1031116)]
      ERRNO_MOUNT_FOREVER = 1031116,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_MEQUIP_RANDOM_ATTR", Value = 1031117)]
      ERRNO_MEQUIP_RANDOM_ATTR = 1031117,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_MEQUIP_NOT_SELL", Value = 1031118)]
      ERRNO_MEQUIP_NOT_SELL = 1031118,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EQUIP_INHERIT_TYPE_ERROR", Value = 1031119)]
      ERRNO_EQUIP_INHERIT_TYPE_ERROR = 1031119,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EQUIP_REFINE_TYPE_ERROR", Value = 1031120)]
      ERRNO_EQUIP_REFINE_TYPE_ERROR = 1031120,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EQUIP_REFINE_PROPERTY_REPEAT", Value = 1031121)]
      ERRNO_EQUIP_REFINE_PROPERTY_REPEAT = 1031121,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EQUIP_REFINE_PROPERTY_NOT_EXISTS", Value = 1031122)]
      ERRNO_EQUIP_REFINE_PROPERTY_NOT_EXISTS = 1031122,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EQUIP_RESOLVE_PROPERTY_NOT_EXIST", Value = 1031123)]
      ERRNO_EQUIP_RESOLVE_PROPERTY_NOT_EXIST = 1031123,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_EQUIP_INHERIT_LEVEL_NOT_MATCH", Value = 1031124)]
      ERRNO_EQUIP_INHERIT_LEVEL_NOT_MATCH = 1031124,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CWAR_ALREADY_DECLARE", Value = 1031201)]
      ERRNO_CWAR_ALREADY_DECLARE = 1031201,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CWAR_DECLARE_TIME", Value = 1031202)]
      ERRNO_CWAR_DECLARE_TIME = 1031202,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CWAR_DECLARE_PRIVILEGE", Value = 1031203)]
      ERRNO_CWAR_DECLARE_PRIVILEGE = 1031203,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CWAR_NOT_JOIN", Value = 1031204)]
      ERRNO_CWAR_NOT_JOIN = 1031204,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CWAR_NOT_BEGIN", Value = 1031205)]
      ERRNO_CWAR_NOT_BEGIN = 1031205,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CWAR_NOT_DECLARE", Value = 1031206)]
      ERRNO_CWAR_NOT_DECLARE = 1031206,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_CWAR_BEDECLARE_TIME", Value = 1531207)]
      ERRNO_CWAR_BEDECLARE_TIME = 1531207,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_VOICE_NO_ANCHOR", Value = 1531301)]
      ERRNO_VOICE_NO_ANCHOR = 1531301,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_VOICE_ASK_FOR_SPEAKPERMISSION_DENIED", Value = 1531302)]
      ERRNO_VOICE_ASK_FOR_SPEAKPERMISSION_DENIED = 1531302,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_VOICE_CALL_ROLE_PERMISSION_DENIED", Value = 1531303)]
      ERRNO_VOICE_CALL_ROLE_PERMISSION_DENIED = 1531303,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_VOICE_CURRENT_SPEAKER_NOT_EXIST", Value = 1531304)]
      ERRNO_VOICE_CURRENT_SPEAKER_NOT_EXIST = 1531304,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_VOICE_CHANGE_CMDERPOS_PERMISSION_DENIED", Value = 1531305)]
      ERRNO_VOICE_CHANGE_CMDERPOS_PERMISSION_DENIED = 1531305,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_VOICE_COMMANDER_NOT_EXIST", Value = 1531306)]
      ERRNO_VOICE_COMMANDER_NOT_EXIST = 1531306,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_VOICE_COMMANDER_LEVEL_LIMIT_EXCESS", Value = 1531307)]
      ERRNO_VOICE_COMMANDER_LEVEL_LIMIT_EXCESS = 1531307,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_VOICE_COMMANDER_CALL_ROLE_CD", Value = 1531308)]
      ERRNO_VOICE_COMMANDER_CALL_ROLE_CD = 1531308,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_VOICE_COMMANDER_CALL_ROLE_PERMISSION_DENIED", Value = 1531309)]
      ERRNO_VOICE_COMMANDER_CALL_ROLE_PERMISSION_DENIED = 1531309,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_VOICE_PLAYER_NOT_IN_SPEAKERLIST", Value = 1531310)]
      ERRNO_VOICE_PLAYER_NOT_IN_SPEAKERLIST = 1531310,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_VOICE_PLAYER_AREADLY_OPEN_THE_MIKE", Value = 1531311)]
      ERRNO_VOICE_PLAYER_AREADLY_OPEN_THE_MIKE = 1531311,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_VOICE_PLAYER_NUM_LIMIT_EXCESS", Value = 1531312)]
      ERRNO_VOICE_PLAYER_NUM_LIMIT_EXCESS = 1531312,

      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_VOICE_CHANGE_SPEAK_MODE_PERMISSION_DENIED", Value = 1531313)]
      ERRNO_VOICE_CHANGE_SPEAK_MODE_PERMISSION_DENIED = 1531313,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_VOICE_NO_ANCHOR_ONLINE", Value = 1531314)]
      ERRNO_VOICE_NO_ANCHOR_ONLINE = 1531314,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_SHIPIN_LEVEL_LIMIT", Value = 1540000)]
      ERRNO_SHIPIN_LEVEL_LIMIT = 1540000,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_ROOMCREATE_FAIL", Value = 1600000)]
      ERRNO_ROOMCREATE_FAIL = 1600000,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_ROOM_NOT_FIND", Value = 1600001)]
      ERRNO_ROOM_NOT_FIND = 1600001,
			
      [global::ProtoBuf.ProtoEnum(Name = @"ERRNO_ROOM_ROLE_ERROR", Value = 1600002)]
      ERRNO_ROOM_ROLE_ERROR = 1600002
    }

}
