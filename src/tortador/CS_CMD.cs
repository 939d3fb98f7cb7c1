/*
 * Gives each command name a fixed integer, so that protobuf-net can write the number to the wire
 * and read it back into the same named member. The type holds only data. Each member carries a
 * ProtoEnum attribute whose Name and Value repeat the identifier and initializer. Values are
 * grouped into blocks by their leading digits, and related names sit together in a block. Both
 * ends of a connection must agree on each number: renumbering or reusing a value changes what the
 * other end decodes, while declaration order has no effect on encoding. No member has the value 0,
 * so default(CS_CMD) holds a number without a name.
 */
namespace tortador
{
	/// <summary>
	/// The ProtoContract attribute marks the enum for protobuf-net. Its Name is the type name used
	/// when a schema is produced from the model, while serialized data carries only member numbers.
	/// The underlying type is the C# default, int. All numbers below lie between 3000 and 910102,
	/// so they fit in int and stay out of the negative range. Protobuf would sign-extend a negative
	/// enum value into a ten-byte varint.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"CS_CMD")]
	public enum CS_CMD
	{
		
		/// <summary>
		/// Opens the first declared block, which runs from 10000 through 10017 with no gaps:
		/// eighteen members in rising order. As a varint, 10000 takes two bytes. Since 10000 = 78 ×
		/// 128 + 16, the low group 16 is written with its continuation bit set as 0x90, and the
		/// high group 78 follows as 0x4E. Any value from 128 to 16383 costs those same two bytes.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GET_ACC", Value=10000)]
		CS_LOGIC_CMD_GET_ACC = 10000,
		
		/// <summary>
		/// The ProtoEnum attribute has two parts: Name repeats the identifier and Value repeats the
		/// initializer. When adding or editing a member, keep Value equal to the initializer so the
		/// two sources of the number never disagree. Also keep Name equal to the identifier so
		/// schema output matches the C# name.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_NEW_USER", Value=10001)]
		CS_LOGIC_CMD_NEW_USER = 10001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ROUTER_GET", Value=10002)]
		CS_LOGIC_CMD_ROUTER_GET = 10002,
		
		/// <summary>
		/// Another heartbeat name appears far below at 552001, under the CS_AREA_CMD_ stem. The two
		/// share a word but not a number. Code that dispatches on the integer treats them as
		/// unrelated commands, so a handler for one never sees the other.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_HEARTBEAT", Value=10003)]
		CS_LOGIC_CMD_HEARTBEAT = 10003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CONNECT_SERVER", Value=10004)]
		CS_LOGIC_CMD_CONNECT_SERVER = 10004,
		
		/// <summary>
		/// Values are plain ints. A cast such as (CS_CMD)10005 yields this member, while casting a
		/// number with no member, such as 10018, still compiles and runs. In that case ToString
		/// returns the digits "10018" rather than a name, which is what logs show for unknown
		/// commands.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_KICKOFF", Value=10005)]
		CS_LOGIC_CMD_KICKOFF = 10005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CLIENT_LOG", Value=10006)]
		CS_LOGIC_CMD_CLIENT_LOG = 10006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CLIENT_INFO", Value=10007)]
		CS_LOGIC_CMD_CLIENT_INFO = 10007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_RENAME", Value=10008)]
		CS_LOGIC_CMD_RENAME = 10008,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHANGE_CODE", Value=10009)]
		CS_LOGIC_CMD_CHANGE_CODE = 10009,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_INFO", Value=10010)]
		CS_LOGIC_CMD_INFO = 10010,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ROLE_LEVEL_CHANGE", Value=10011)]
		CS_LOGIC_CMD_ROLE_LEVEL_CHANGE = 10011,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CWS_INFO", Value=10012)]
		CS_LOGIC_CMD_CWS_INFO = 10012,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ONLINE_REWARD", Value=10013)]
		CS_LOGIC_CMD_ONLINE_REWARD = 10013,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SYS_FORBID", Value=10014)]
		CS_LOGIC_CMD_SYS_FORBID = 10014,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_RESET_MODEL", Value=10015)]
		CS_LOGIC_CMD_RESET_MODEL = 10015,
		
		/// <summary>
		/// Reconnect appears under three numbers in this enum: this one,
		/// CS_LOGIC_CMD_BATTLE_RECONNECT at 473017 and CS_PVP_CMD_RECONNECT at 474009. They are
		/// separate values, so handling one does not cover the others. A search for the word alone
		/// finds all three.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_RECONNECT", Value=10016)]
		CS_LOGIC_CMD_RECONNECT = 10016,
		
		/// <summary>
		/// Last member of the contiguous 10000–10017 run. The next member jumps to 11001, so no
		/// name here uses 10018 through 11000. A new member may take a number in that gap only
		/// after checking it against every initializer in the enum, because C# lets two members
		/// share a value without complaint.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ROLE_STATUS_CHANGE", Value=10017)]
		CS_LOGIC_CMD_ROLE_STATUS_CHANGE = 10017,
		
		/// <summary>
		/// Starts a four-member run, 11001 through 11004, inside the same ten-thousand block as the
		/// entries above. 11001 = 85 × 128 + 121, so its varint is 0xF9 0x55: two bytes, like the
		/// rest of this block, because 11004 is still below 16384.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ROLE_IS_ONLINE", Value=11001)]
		CS_LOGIC_CMD_ROLE_IS_ONLINE = 11001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_NOTICE_CLIENT", Value=11002)]
		CS_LOGIC_CMD_NOTICE_CLIENT = 11002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ROLE_LOGIN_STEP", Value=11003)]
		CS_LOGIC_CMD_ROLE_LOGIN_STEP = 11003,
		
		/// <summary>
		/// The SC_ prefix changes only the identifier. The value 11004 continues the count from the
		/// CS_ members before it and is encoded the same way. CS_ and SC_ names draw from one
		/// number space, so a new SC_ member must avoid every CS_ value too.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_ROLE_MONS_EXP", Value=11004)]
		SC_LOGIC_CMD_ROLE_MONS_EXP = 11004,
		
		/// <summary>
		/// Opens the BAG block, 20001 through 20007, seven members in all. 20001 is the first value
		/// at or above 16384, so its varint needs three bytes. 20001 mod 128 = 33 gives 0xA1; 156
		/// mod 128 = 28 gives 0x9C; the top group 1 gives 0x01. Every later value in the enum costs
		/// three bytes as well, except 3000 and 3001 at the end.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BAG_DATA_REQ", Value=20001)]
		CS_LOGIC_CMD_BAG_DATA_REQ = 20001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BAG_SELL_REQ", Value=20002)]
		CS_LOGIC_CMD_BAG_SELL_REQ = 20002,
		
		/// <summary>
		/// Declared before 20003 and 20004, yet numbered after them. Declaration order does not
		/// affect encoding. Enum.GetValues and Enum.GetNames return members sorted by value, so any
		/// code that lists them shows 20003, 20004, 20005 in that order, not in the order written
		/// here.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BAG_BATCH_SELL_REQ", Value=20005)]
		CS_LOGIC_CMD_BAG_BATCH_SELL_REQ = 20005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BAG_CHANGE_PUSH", Value=20003)]
		CS_LOGIC_CMD_BAG_CHANGE_PUSH = 20003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BAG_COMPOSE", Value=20004)]
		CS_LOGIC_CMD_BAG_COMPOSE = 20004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BAG_SEND_ITEM", Value=20006)]
		CS_LOGIC_CMD_BAG_SEND_ITEM = 20006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BAG_GIFT_USE", Value=20007)]
		CS_LOGIC_CMD_BAG_GIFT_USE = 20007,
		
		/// <summary>
		/// Opens the CARD block, eight members with values 30002, 30007–30009 and 30012–30015. No
		/// member here uses 30001, 30003–30006, 30010 or 30011. A member added in one of those
		/// holes must still keep clear of the values already taken.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CARD_WEAR", Value=30007)]
		CS_LOGIC_CMD_CARD_WEAR = 30007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CARD_ADV", Value=30008)]
		CS_LOGIC_CMD_CARD_ADV = 30008,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CARD_STAR_UP", Value=30009)]
		CS_LOGIC_CMD_CARD_STAR_UP = 30009,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CARD_CHANGETEAMMEMBER", Value=30012)]
		CS_LOGIC_CMD_CARD_CHANGETEAMMEMBER = 30012,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CARD_DATA_ONE", Value=30013)]
		CS_LOGIC_CMD_CARD_DATA_ONE = 30013,
		
		/// <summary>
		/// Declared after 30013 but numbered 30002, the lowest CARD value. Sorted listings such as
		/// Enum.GetNames put it first in its block, ahead of CARD_WEAR at 30007.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CARD_SUMMON", Value=30002)]
		CS_LOGIC_CMD_CARD_SUMMON = 30002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CARD_ZHULING", Value=30014)]
		CS_LOGIC_CMD_CARD_ZHULING = 30014,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CARD_MJTANG", Value=30015)]
		CS_LOGIC_CMD_CARD_MJTANG = 30015,
		
		/// <summary>
		/// The only member in the 40000 block. Its value, 40001, follows the pattern of most blocks
		/// here: the block number times 10000, plus one.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GM_EXECUTE", Value=40001)]
		CS_LOGIC_CMD_GM_EXECUTE = 40001,
		
		/// <summary>
		/// Opens the PWORLD block, 50001 through 50010, ten contiguous members. Worked varint:
		/// 50001 mod 128 = 81 gives 0xD1; 390 mod 128 = 6 gives 0x86; the top group 3 gives 0x03.
		/// So the bytes are D1 86 03, and 81 + 6 × 128 + 3 × 16384 = 50001 confirms them.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PWORLD_DATA", Value=50001)]
		CS_LOGIC_CMD_PWORLD_DATA = 50001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PWORLD_START", Value=50002)]
		CS_LOGIC_CMD_PWORLD_START = 50002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PWORLD_FINISH", Value=50003)]
		CS_LOGIC_CMD_PWORLD_FINISH = 50003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PWORLD_GETREWARD", Value=50004)]
		CS_LOGIC_CMD_PWORLD_GETREWARD = 50004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PWORLD_SWEEP", Value=50005)]
		CS_LOGIC_CMD_PWORLD_SWEEP = 50005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PWORLD_BUY_POWER", Value=50006)]
		CS_LOGIC_CMD_PWORLD_BUY_POWER = 50006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PWORLD_REVIVE", Value=50007)]
		CS_LOGIC_CMD_PWORLD_REVIVE = 50007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PWORLD_PAUSE", Value=50008)]
		CS_LOGIC_CMD_PWORLD_PAUSE = 50008,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PWORLD_QUIT", Value=50009)]
		CS_LOGIC_CMD_PWORLD_QUIT = 50009,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PWORLD_BUY_SWEEP_TIMES", Value=50010)]
		CS_LOGIC_CMD_PWORLD_BUY_SWEEP_TIMES = 50010,
		
		/// <summary>
		/// Opens the SKILL block, 60001 through 60007, seven members with no gaps. The run mixes
		/// CS_ names with one SC_ name at 60006.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SKILL_SYN", Value=60001)]
		CS_LOGIC_CMD_SKILL_SYN = 60001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SKILL_LEVUP", Value=60002)]
		CS_LOGIC_CMD_SKILL_LEVUP = 60002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SKILL_NEW", Value=60003)]
		CS_LOGIC_CMD_SKILL_NEW = 60003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SKILL_UPDATAUI", Value=60004)]
		CS_LOGIC_CMD_SKILL_UPDATAUI = 60004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SKILL_BUYPOINT", Value=60005)]
		CS_LOGIC_CMD_SKILL_BUYPOINT = 60005,
		
		/// <summary>
		/// An SC_ name placed mid-block, between CS_ names at 60005 and 60007. Its value follows
		/// the count, so inserting a member by prefix would mean renumbering, which the wire
		/// contract does not allow.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_SKILL_NEWSKILL", Value=60006)]
		SC_LOGIC_CMD_SKILL_NEWSKILL = 60006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SKILL_ADV", Value=60007)]
		CS_LOGIC_CMD_SKILL_ADV = 60007,
		
		/// <summary>
		/// Two-member block, 70001 and 70002. The SHIPIN stem is used here as written.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SHIPIN_STRENGT", Value=70001)]
		CS_LOGIC_CMD_SHIPIN_STRENGT = 70001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SHIPIN_INFO", Value=70002)]
		CS_LOGIC_CMD_SHIPIN_INFO = 70002,
		
		/// <summary>
		/// Opens the ARENA block, 80001 through 80009, nine members with no gaps. The last of them,
		/// at 80009, carries the SC_ prefix.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ARENA_DATA", Value=80001)]
		CS_LOGIC_CMD_ARENA_DATA = 80001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ARENA_OPPONENT_INFO", Value=80002)]
		CS_LOGIC_CMD_ARENA_OPPONENT_INFO = 80002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ARENA_START", Value=80003)]
		CS_LOGIC_CMD_ARENA_START = 80003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ARENA_FINISH", Value=80004)]
		CS_LOGIC_CMD_ARENA_FINISH = 80004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ARENA_BESTRANK_CHANGE_PUSH", Value=80005)]
		CS_LOGIC_CMD_ARENA_BESTRANK_CHANGE_PUSH = 80005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ARENA_RESET_CD", Value=80006)]
		CS_LOGIC_CMD_ARENA_RESET_CD = 80006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ARENA_BUY_TIMES", Value=80007)]
		CS_LOGIC_CMD_ARENA_BUY_TIMES = 80007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ARENA_TOPTHREE_INFO", Value=80008)]
		CS_LOGIC_CMD_ARENA_TOPTHREE_INFO = 80008,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_ARENA_CHECK_INFO", Value=80009)]
		SC_LOGIC_CMD_ARENA_CHECK_INFO = 80009,
		
		/// <summary>
		/// Last block with a five-digit value: 90001 and 90002. From the next block on, values have
		/// six digits, but their varint size stays at three bytes up to 2097151.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_RANK_SHOWINFO", Value=90001)]
		CS_LOGIC_CMD_RANK_SHOWINFO = 90001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_RANK_ROLEINFO", Value=90002)]
		CS_LOGIC_CMD_RANK_ROLEINFO = 90002,
		
		/// <summary>
		/// First six-digit value. 100001 mod 128 = 33 gives 0xA1; 781 mod 128 = 13 gives 0x8D; the
		/// top group 6 gives 0x06. That is three bytes, A1 8D 06, the same size as 20001 despite
		/// the extra decimal digit.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SHAKEMONEY_UIINFO", Value=100001)]
		CS_LOGIC_CMD_SHAKEMONEY_UIINFO = 100001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SHAKEMONEY_SHAKE", Value=100002)]
		CS_LOGIC_CMD_SHAKEMONEY_SHAKE = 100002,
		
		/// <summary>
		/// DRAW block, 110001 through 110003.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DRAW_INFO", Value=110001)]
		CS_LOGIC_CMD_DRAW_INFO = 110001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DRAW_DO", Value=110002)]
		CS_LOGIC_CMD_DRAW_DO = 110002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DRAW_PUSH", Value=110003)]
		CS_LOGIC_CMD_DRAW_PUSH = 110003,
		
		/// <summary>
		/// ACTIVITY block, 110001's neighbour at 120000: members 120001 through 120005, contiguous.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ACTIVITY_DATA", Value=120001)]
		CS_LOGIC_CMD_ACTIVITY_DATA = 120001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ACTIVITY_START", Value=120002)]
		CS_LOGIC_CMD_ACTIVITY_START = 120002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ACTIVITY_FINISH", Value=120003)]
		CS_LOGIC_CMD_ACTIVITY_FINISH = 120003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ACTIVITY_GET_CD_TIME", Value=120004)]
		CS_LOGIC_CMD_ACTIVITY_GET_CD_TIME = 120004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ACTIVITY_SWEEP", Value=120005)]
		CS_LOGIC_CMD_ACTIVITY_SWEEP = 120005,
		
		/// <summary>
		/// Opens the DIAMOND block at 130001. The next value is 130003, so no member here holds
		/// 130002. The block then runs without gaps up to 130014.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DIAMOND_UIINFO", Value=130001)]
		CS_LOGIC_CMD_DIAMOND_UIINFO = 130001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DIAMOND_BUY_PID", Value=130003)]
		CS_LOGIC_CMD_DIAMOND_BUY_PID = 130003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DIAMOND_REBUY", Value=130004)]
		CS_LOGIC_CMD_DIAMOND_REBUY = 130004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DIAMOND_CHECK", Value=130005)]
		CS_LOGIC_CMD_DIAMOND_CHECK = 130005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DIAMOND_NOTIFY", Value=130006)]
		CS_LOGIC_CMD_DIAMOND_NOTIFY = 130006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DIAMOND_ORDER", Value=130007)]
		CS_LOGIC_CMD_DIAMOND_ORDER = 130007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DIAMOND_VIP", Value=130008)]
		CS_LOGIC_CMD_DIAMOND_VIP = 130008,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DIAMOND_REPEATE", Value=130009)]
		CS_LOGIC_CMD_DIAMOND_REPEATE = 130009,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DIAMOND_CB_LOG", Value=130010)]
		CS_LOGIC_CMD_DIAMOND_CB_LOG = 130010,
		
		/// <summary>
		/// Carries the PLAYER_ stem rather than DIAMOND_, but its value puts it in the 130000
		/// block. Grouping members by name would miss it, while grouping by value / 10000 includes
		/// it: 130011 / 10000 = 13 in integer division, the same as 130001.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PLAYER_CAN_BUY", Value=130011)]
		CS_LOGIC_CMD_PLAYER_CAN_BUY = 130011,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DIAMOND_IOS_SMALL_PAY", Value=130012)]
		CS_LOGIC_CMD_DIAMOND_IOS_SMALL_PAY = 130012,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DIAMOND_ONESTORE_ORDER", Value=130013)]
		CS_LOGIC_CMD_DIAMOND_ONESTORE_ORDER = 130013,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DIAMOND_ID_SHIELD", Value=130014)]
		CS_LOGIC_CMD_DIAMOND_ID_SHIELD = 130014,
		
		/// <summary>
		/// MAIL block, 140001 through 140003.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_MAIL_INFOS", Value=140001)]
		CS_LOGIC_CMD_MAIL_INFOS = 140001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_MAIL_NEW", Value=140002)]
		CS_LOGIC_CMD_MAIL_NEW = 140002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_MAIL_READED", Value=140003)]
		CS_LOGIC_CMD_MAIL_READED = 140003,
		
		/// <summary>
		/// Opens the TASK block. Values run from 150001 to 150011, then resume at 150013 and end at
		/// 150015, so 150012 is unused.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TASK_INFO", Value=150001)]
		CS_LOGIC_CMD_TASK_INFO = 150001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TASK_COMMIT", Value=150002)]
		CS_LOGIC_CMD_TASK_COMMIT = 150002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TASK_CHANGE", Value=150003)]
		CS_LOGIC_CMD_TASK_CHANGE = 150003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TASK_FINISH", Value=150004)]
		CS_LOGIC_CMD_TASK_FINISH = 150004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TASK_ACTIVE_REWARD", Value=150005)]
		CS_LOGIC_CMD_TASK_ACTIVE_REWARD = 150005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TASK_ACCEPT", Value=150006)]
		CS_LOGIC_CMD_TASK_ACCEPT = 150006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TASK_TALKED", Value=150007)]
		CS_LOGIC_CMD_TASK_TALKED = 150007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TASK_YES_FIN_TIMES", Value=150008)]
		CS_LOGIC_CMD_TASK_YES_FIN_TIMES = 150008,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TASK_EXP_RETRIEVE", Value=150009)]
		CS_LOGIC_CMD_TASK_EXP_RETRIEVE = 150009,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TASK_TODAY_FIN_TIMES", Value=150010)]
		CS_LOGIC_CMD_TASK_TODAY_FIN_TIMES = 150010,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TASK_ONEKEY_FINISH", Value=150011)]
		CS_LOGIC_CMD_TASK_ONEKEY_FINISH = 150011,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TASK_GENERATE_HOOP_TASK", Value=150013)]
		CS_LOGIC_CMD_TASK_GENERATE_HOOP_TASK = 150013,
		
		/// <summary>
		/// Shares its stem with the CS_ member just above. The identifiers differ only in the
		/// prefix, and the values are 150013 and 150014. A mistyped prefix still compiles and
		/// silently selects the other number.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_TASK_GENERATE_HOOP_TASK", Value=150014)]
		SC_LOGIC_CMD_TASK_GENERATE_HOOP_TASK = 150014,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TASK_PROMOTE_STAR", Value=150015)]
		CS_LOGIC_CMD_TASK_PROMOTE_STAR = 150015,
		
		/// <summary>
		/// Opens the CHAT block at 160000 rather than 160001, unlike the blocks around it. 10000
		/// and 910000 also sit on a round multiple of 10000.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_INFO", Value=160000)]
		CS_LOGIC_CMD_CHAT_INFO = 160000,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_WORLD", Value=160001)]
		CS_LOGIC_CMD_CHAT_WORLD = 160001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_SOCIAL", Value=160002)]
		CS_LOGIC_CMD_CHAT_SOCIAL = 160002,
		
		/// <summary>
		/// Jumps from 160002 to 160004, leaving 160003 without a name.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_PRIVATE", Value=160004)]
		CS_LOGIC_CMD_CHAT_PRIVATE = 160004,
		
		/// <summary>
		/// A second run inside the CHAT block, 160011 through 160016. No member uses 160005–160010.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_WORLD_PUSH", Value=160011)]
		CS_LOGIC_CMD_CHAT_WORLD_PUSH = 160011,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_SOCIATY_PUSH", Value=160012)]
		CS_LOGIC_CMD_CHAT_SOCIATY_PUSH = 160012,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_TEAM_PUSH", Value=160013)]
		CS_LOGIC_CMD_CHAT_TEAM_PUSH = 160013,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_PRIVATE_PUSH", Value=160014)]
		CS_LOGIC_CMD_CHAT_PRIVATE_PUSH = 160014,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_VIEW", Value=160015)]
		CS_LOGIC_CMD_CHAT_VIEW = 160015,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_VIEW_PUSH", Value=160016)]
		CS_LOGIC_CMD_CHAT_VIEW_PUSH = 160016,
		
		/// <summary>
		/// Third CHAT run, starting at 160021 after 160017–160020 go unused. It continues without
		/// gaps through 160034, mixing CS_ and SC_ names.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_SYSTEM_PUSH", Value=160021)]
		CS_LOGIC_CMD_CHAT_SYSTEM_PUSH = 160021,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_TALK", Value=160022)]
		CS_LOGIC_CMD_CHAT_TALK = 160022,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_CHAT_TALK_PUSH", Value=160023)]
		SC_LOGIC_CMD_CHAT_TALK_PUSH = 160023,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_SET_COMMANDER", Value=160024)]
		CS_LOGIC_CMD_CHAT_SET_COMMANDER = 160024,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_SET_SPOKER", Value=160025)]
		CS_LOGIC_CMD_CHAT_SET_SPOKER = 160025,
		
		/// <summary>
		/// SC_ twin of CHAT_SET_COMMANDER at 160024. CS_LOGIC_CMD_COUNTRY_SET_COMMANDER at 553006
		/// is a third member with a similar stem. Each has its own number.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_CHAT_SET_COMMANDER", Value=160026)]
		SC_LOGIC_CMD_CHAT_SET_COMMANDER = 160026,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_CHAT_SET_SPOKER", Value=160027)]
		SC_LOGIC_CMD_CHAT_SET_SPOKER = 160027,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_COUNTRY_SILENT", Value=160028)]
		CS_LOGIC_CMD_CHAT_COUNTRY_SILENT = 160028,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_UNSET_COMMANDER", Value=160029)]
		CS_LOGIC_CMD_CHAT_UNSET_COMMANDER = 160029,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_CHAT_COUNTRY_BE_SILENT", Value=160030)]
		SC_LOGIC_CMD_CHAT_COUNTRY_BE_SILENT = 160030,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_CALL_ROLE", Value=160031)]
		CS_LOGIC_CMD_CHAT_CALL_ROLE = 160031,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_CHAT_CALL_ROLE", Value=160032)]
		SC_LOGIC_CMD_CHAT_CALL_ROLE = 160032,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_CALL_ROLE_COOLDOWN", Value=160033)]
		CS_LOGIC_CMD_CHAT_CALL_ROLE_COOLDOWN = 160033,
		
		/// <summary>
		/// Last CHAT member at 160034. The next block starts at 170001.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_CHAT_TALK_PUSH_NEW", Value=160034)]
		SC_LOGIC_CMD_CHAT_TALK_PUSH_NEW = 160034,
		
		/// <summary>
		/// SHOP block, 170001 through 170005, five contiguous members.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SHOP_SHOPINFO", Value=170001)]
		CS_LOGIC_CMD_SHOP_SHOPINFO = 170001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SHOP_PAYUPDATA", Value=170002)]
		CS_LOGIC_CMD_SHOP_PAYUPDATA = 170002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SHOP_BUYITEM", Value=170003)]
		CS_LOGIC_CMD_SHOP_BUYITEM = 170003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SHOP_SPECIALSHOP", Value=170004)]
		CS_LOGIC_CMD_SHOP_SPECIALSHOP = 170004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SHOP_RONGLUINFO", Value=170005)]
		CS_LOGIC_CMD_SHOP_RONGLUINFO = 170005,
		
		/// <summary>
		/// Two-member block, 180001 and 180002. The CRASH_ and LOAD_ stems share the block.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CRASH_UPDATE", Value=180001)]
		CS_LOGIC_CMD_CRASH_UPDATE = 180001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_LOAD_UPDATE", Value=180002)]
		CS_LOGIC_CMD_LOAD_UPDATE = 180002,
		
		/// <summary>
		/// EXPEDITION block, 190001 through 190008, eight contiguous members.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EXPEDITION_DATA", Value=190001)]
		CS_LOGIC_CMD_EXPEDITION_DATA = 190001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EXPEDITION_OPPONENT_INFO", Value=190002)]
		CS_LOGIC_CMD_EXPEDITION_OPPONENT_INFO = 190002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EXPEDITION_START", Value=190003)]
		CS_LOGIC_CMD_EXPEDITION_START = 190003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EXPEDITION_FINISH", Value=190004)]
		CS_LOGIC_CMD_EXPEDITION_FINISH = 190004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EXPEDITION_REFRESH_BUFF", Value=190005)]
		CS_LOGIC_CMD_EXPEDITION_REFRESH_BUFF = 190005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EXPEDITION_GET_REWARD", Value=190006)]
		CS_LOGIC_CMD_EXPEDITION_GET_REWARD = 190006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EXPEDITION_SUMMON", Value=190007)]
		CS_LOGIC_CMD_EXPEDITION_SUMMON = 190007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EXPEDITION_SWEEP", Value=190008)]
		CS_LOGIC_CMD_EXPEDITION_SWEEP = 190008,
		
		/// <summary>
		/// AVATAR block, 200001 through 200008, eight contiguous members.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_AVATAR_SET", Value=200001)]
		CS_LOGIC_CMD_AVATAR_SET = 200001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_AVATAR_GET", Value=200002)]
		CS_LOGIC_CMD_AVATAR_GET = 200002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_AVATAR_BUY", Value=200003)]
		CS_LOGIC_CMD_AVATAR_BUY = 200003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_AVATAR_STRENGTH", Value=200004)]
		CS_LOGIC_CMD_AVATAR_STRENGTH = 200004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_AVATAR_NOTIFY_GET", Value=200005)]
		CS_LOGIC_CMD_AVATAR_NOTIFY_GET = 200005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_AVATAR_ACTIVE", Value=200006)]
		CS_LOGIC_CMD_AVATAR_ACTIVE = 200006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_AVATAR_WING_HIDE", Value=200007)]
		CS_LOGIC_CMD_AVATAR_WING_HIDE = 200007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_AVATAR_WING_USE", Value=200008)]
		CS_LOGIC_CMD_AVATAR_WING_USE = 200008,
		
		/// <summary>
		/// CLIENT_ block at 210001 and 210002. Other CLIENT_ names, such as CLIENT_LOG at 10006 and
		/// the CLIENT_STORE names at 270001, live in other blocks.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CLIENT_LUA", Value=210001)]
		CS_LOGIC_CMD_CLIENT_LUA = 210001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CLIENT_NOTIFY", Value=210002)]
		CS_LOGIC_CMD_CLIENT_NOTIFY = 210002,
		
		/// <summary>
		/// The 230000 block is declared before the 220000 block that follows. Sorted listings from
		/// Enum.GetValues put the NOTICE members at 220001–220004 first. Code should not rely on
		/// the source order of these two blocks.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_REDENVELOPE_GRAB", Value=230001)]
		CS_LOGIC_CMD_REDENVELOPE_GRAB = 230001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_REDENVELOPE_DATA", Value=230002)]
		CS_LOGIC_CMD_REDENVELOPE_DATA = 230002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_NO_REDENVELOPE", Value=230003)]
		CS_LOGIC_CMD_NO_REDENVELOPE = 230003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_HAS_REDENVELOPE", Value=230004)]
		CS_LOGIC_CMD_HAS_REDENVELOPE = 230004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_NO_FREE_REDENVELOPE", Value=230005)]
		CS_LOGIC_CMD_NO_FREE_REDENVELOPE = 230005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_HAS_FREE_REDENVELOPE", Value=230006)]
		CS_LOGIC_CMD_HAS_FREE_REDENVELOPE = 230006,
		
		/// <summary>
		/// NOTICE block, 220001 through 220004. Its members sit below the REDENVELOPE values
		/// numerically, though declared after them.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_NOTICE_INFO", Value=220001)]
		CS_LOGIC_CMD_NOTICE_INFO = 220001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_NOTICE_VERSION_PUSH", Value=220002)]
		CS_LOGIC_CMD_NOTICE_VERSION_PUSH = 220002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_NOTICE_CUSTOMER_PUSH", Value=220003)]
		CS_LOGIC_CMD_NOTICE_CUSTOMER_PUSH = 220003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_NOTICE_CUSTOMER_READ", Value=220004)]
		CS_LOGIC_CMD_NOTICE_CUSTOMER_READ = 220004,
		
		/// <summary>
		/// Block 240001 through 240006, six contiguous members with several stems: ENTER_VIEW,
		/// LEAVE_VIEW, MOVE and VIEW_.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ENTER_VIEW", Value=240001)]
		CS_LOGIC_CMD_ENTER_VIEW = 240001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_LEAVE_VIEW", Value=240002)]
		CS_LOGIC_CMD_LEAVE_VIEW = 240002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_MOVE", Value=240003)]
		CS_LOGIC_CMD_MOVE = 240003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ENTER_NOTIFY", Value=240004)]
		CS_LOGIC_CMD_ENTER_NOTIFY = 240004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_VIEW_STATUS", Value=240005)]
		CS_LOGIC_CMD_VIEW_STATUS = 240005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_VIEW_BUFF", Value=240006)]
		CS_LOGIC_CMD_VIEW_BUFF = 240006,
		
		/// <summary>
		/// Opens the FRIENDS block. It has two runs: 250001 through 250011, then 250021 through
		/// 250023. 250012–250020 are unused.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_INFO", Value=250001)]
		CS_LOGIC_CMD_FRIENDS_INFO = 250001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_ADD", Value=250002)]
		CS_LOGIC_CMD_FRIENDS_ADD = 250002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_INVITE", Value=250003)]
		CS_LOGIC_CMD_FRIENDS_INVITE = 250003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_RESPOND", Value=250004)]
		CS_LOGIC_CMD_FRIENDS_RESPOND = 250004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_ADDED", Value=250005)]
		CS_LOGIC_CMD_FRIENDS_ADDED = 250005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_DEL", Value=250006)]
		CS_LOGIC_CMD_FRIENDS_DEL = 250006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_DELETED", Value=250007)]
		CS_LOGIC_CMD_FRIENDS_DELETED = 250007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_SEARCH", Value=250008)]
		CS_LOGIC_CMD_FRIENDS_SEARCH = 250008,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_RANDOM", Value=250009)]
		CS_LOGIC_CMD_FRIENDS_RANDOM = 250009,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_ONLINES", Value=250010)]
		CS_LOGIC_CMD_FRIENDS_ONLINES = 250010,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_ATTR_PUSH", Value=250011)]
		CS_LOGIC_CMD_FRIENDS_ATTR_PUSH = 250011,
		
		/// <summary>
		/// Start of the second FRIENDS run at 250021.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_BLACK", Value=250021)]
		CS_LOGIC_CMD_FRIENDS_BLACK = 250021,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_UNBLACK", Value=250022)]
		CS_LOGIC_CMD_FRIENDS_UNBLACK = 250022,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_FRIENDS_ONLINE_PUSH", Value=250023)]
		SC_LOGIC_CMD_FRIENDS_ONLINE_PUSH = 250023,
		
		/// <summary>
		/// FETTER block, 260001 and 260002.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FETTER_CLIENT", Value=260001)]
		CS_LOGIC_CMD_FETTER_CLIENT = 260001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FETTER_ACTIVE", Value=260002)]
		CS_LOGIC_CMD_FETTER_ACTIVE = 260002,
		
		/// <summary>
		/// Client store block, 270001 through 270004. The PLAYER_STORE pair follows the plain STORE
		/// pair.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CLIENT_STORE_SET", Value=270001)]
		CS_LOGIC_CMD_CLIENT_STORE_SET = 270001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CLIENT_STORE_GET", Value=270002)]
		CS_LOGIC_CMD_CLIENT_STORE_GET = 270002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CLIENT_PLAYER_STORE_SET", Value=270003)]
		CS_LOGIC_CMD_CLIENT_PLAYER_STORE_SET = 270003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CLIENT_PLAYER_STORE_GET", Value=270004)]
		CS_LOGIC_CMD_CLIENT_PLAYER_STORE_GET = 270004,
		
		/// <summary>
		/// Opens the GUILD block. It is the largest run here: 280001 through 280050 with no gaps,
		/// plus 280060 and 280150, fifty-two members in all. Later values are not all in source
		/// order.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_LIST", Value=280001)]
		CS_LOGIC_CMD_GUILD_LIST = 280001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_CREATE", Value=280002)]
		CS_LOGIC_CMD_GUILD_CREATE = 280002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_APPLY", Value=280003)]
		CS_LOGIC_CMD_GUILD_APPLY = 280003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PREVIEW", Value=280004)]
		CS_LOGIC_CMD_GUILD_PREVIEW = 280004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_SEARCH", Value=280005)]
		CS_LOGIC_CMD_GUILD_SEARCH = 280005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ONE_KEY_ADD", Value=280006)]
		CS_LOGIC_CMD_GUILD_ONE_KEY_ADD = 280006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_INFO", Value=280007)]
		CS_LOGIC_CMD_GUILD_INFO = 280007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_MEMBERS", Value=280008)]
		CS_LOGIC_CMD_GUILD_MEMBERS = 280008,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_APPLICANTS", Value=280009)]
		CS_LOGIC_CMD_GUILD_APPLICANTS = 280009,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ACCEPT", Value=280010)]
		CS_LOGIC_CMD_GUILD_ACCEPT = 280010,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_REJECT_ALL", Value=280011)]
		CS_LOGIC_CMD_GUILD_REJECT_ALL = 280011,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_SET_ADD_CONDITION", Value=280012)]
		CS_LOGIC_CMD_GUILD_SET_ADD_CONDITION = 280012,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_DISSOLVE", Value=280013)]
		CS_LOGIC_CMD_GUILD_DISSOLVE = 280013,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_QUIT", Value=280014)]
		CS_LOGIC_CMD_GUILD_QUIT = 280014,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_SET_NOTICE", Value=280015)]
		CS_LOGIC_CMD_GUILD_SET_NOTICE = 280015,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_KICK_MEMBER", Value=280016)]
		CS_LOGIC_CMD_GUILD_KICK_MEMBER = 280016,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_TRANSFER", Value=280017)]
		CS_LOGIC_CMD_GUILD_TRANSFER = 280017,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PROMOT", Value=280018)]
		CS_LOGIC_CMD_GUILD_PROMOT = 280018,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_RECRUIT", Value=280019)]
		CS_LOGIC_CMD_GUILD_RECRUIT = 280019,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_READ_LOG", Value=280020)]
		CS_LOGIC_CMD_GUILD_READ_LOG = 280020,
		
		/// <summary>
		/// GUILD_MINE_INFO sits in the 280000 block, while the GUILD_MINE_ members with DATA, START
		/// and a push sit at 370001–370003. The value, not the stem, shows which block a member
		/// belongs to.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_MINE_INFO", Value=280021)]
		CS_LOGIC_CMD_GUILD_MINE_INFO = 280021,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_RECRUIT_PUSH", Value=280022)]
		CS_LOGIC_CMD_GUILD_RECRUIT_PUSH = 280022,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_NEWER_PUSH", Value=280023)]
		CS_LOGIC_CMD_GUILD_NEWER_PUSH = 280023,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_DISSOLVE_PUSH", Value=280024)]
		CS_LOGIC_CMD_GUILD_DISSOLVE_PUSH = 280024,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_APPLICANT_FLUSHED", Value=280025)]
		CS_LOGIC_CMD_GUILD_APPLICANT_FLUSHED = 280025,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_AUDIT_PUSH", Value=280026)]
		CS_LOGIC_CMD_GUILD_AUDIT_PUSH = 280026,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_QUIT_PUSH", Value=280027)]
		CS_LOGIC_CMD_GUILD_QUIT_PUSH = 280027,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_NOTICE_PUSH", Value=280028)]
		CS_LOGIC_CMD_GUILD_NOTICE_PUSH = 280028,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_KICKED_PUSH", Value=280029)]
		CS_LOGIC_CMD_GUILD_KICKED_PUSH = 280029,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_TRANSFER_PUSH", Value=280030)]
		CS_LOGIC_CMD_GUILD_TRANSFER_PUSH = 280030,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ATTRIBUTE_PUSH", Value=280031)]
		CS_LOGIC_CMD_GUILD_ATTRIBUTE_PUSH = 280031,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_LEVEL_PUSH", Value=280032)]
		CS_LOGIC_CMD_GUILD_LEVEL_PUSH = 280032,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_APPLICANT_PUSH", Value=280033)]
		CS_LOGIC_CMD_GUILD_APPLICANT_PUSH = 280033,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_APPLICANT_DELETED", Value=280034)]
		CS_LOGIC_CMD_GUILD_APPLICANT_DELETED = 280034,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_LOG_PUSH", Value=280035)]
		CS_LOGIC_CMD_GUILD_LOG_PUSH = 280035,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_APPLY_INFO", Value=280036)]
		CS_LOGIC_CMD_GUILD_APPLY_INFO = 280036,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ADD_EXP_VALID", Value=280037)]
		CS_LOGIC_CMD_GUILD_ADD_EXP_VALID = 280037,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ADD_EXP_VALID_PUSH", Value=280038)]
		CS_LOGIC_CMD_GUILD_ADD_EXP_VALID_PUSH = 280038,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_RENAME", Value=280039)]
		CS_LOGIC_CMD_GUILD_RENAME = 280039,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_RENAME_PUSH", Value=280040)]
		CS_LOGIC_CMD_GUILD_RENAME_PUSH = 280040,
		
		/// <summary>
		/// Start of the PANTAOHUI names, 280041 and 280042, continuing the GUILD count.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PANTAOHUI_OPEN", Value=280041)]
		CS_LOGIC_CMD_GUILD_PANTAOHUI_OPEN = 280041,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PANTAOHUI_STATUS", Value=280042)]
		CS_LOGIC_CMD_GUILD_PANTAOHUI_STATUS = 280042,
		
		/// <summary>
		/// Drops the GUILD_ part of the stem but keeps the GUILD block's numbering at 280043,
		/// between 280042 and 280044.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_PANTAOHUI_OPEN_PUSH", Value=280043)]
		SC_LOGIC_CMD_PANTAOHUI_OPEN_PUSH = 280043,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PANTAOHUI_EAT", Value=280044)]
		CS_LOGIC_CMD_GUILD_PANTAOHUI_EAT = 280044,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_DONATE", Value=280045)]
		CS_LOGIC_CMD_GUILD_DONATE = 280045,
		
		/// <summary>
		/// The PANTAO_ stem, without HUI, still sits in the GUILD count at 280046.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PANTAO_EAT_TIMES", Value=280046)]
		CS_LOGIC_CMD_PANTAO_EAT_TIMES = 280046,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_FIGHT_RANK_INFO", Value=280047)]
		CS_LOGIC_CMD_GUILD_FIGHT_RANK_INFO = 280047,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_SEND_MAIL", Value=280048)]
		CS_LOGIC_CMD_GUILD_SEND_MAIL = 280048,
		
		/// <summary>
		/// Numbered 280150 but declared between 280048 and 280049. Worked varint: 280150 mod 128 =
		/// 86 gives 0xD6; 2188 mod 128 = 12 gives 0x8C; the top group 17 gives 0x11. That is D6 8C
		/// 11.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PANTAOHUI_AUTO", Value=280150)]
		CS_LOGIC_CMD_GUILD_PANTAOHUI_AUTO = 280150,
		
		/// <summary>
		/// Resumes the contiguous GUILD count at 280049, right after the 280150 entry above.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_SET_COLLECTION_TIME", Value=280049)]
		CS_LOGIC_CMD_GUILD_SET_COLLECTION_TIME = 280049,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_COLLECTOIN_PUSH", Value=280050)]
		CS_LOGIC_CMD_GUILD_COLLECTOIN_PUSH = 280050,
		
		/// <summary>
		/// A lone value at 280060, ten past the end of the contiguous run. 280051–280059 are
		/// unused.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_CREATE_OPTION", Value=280060)]
		CS_LOGIC_CMD_GUILD_CREATE_OPTION = 280060,
		
		/// <summary>
		/// FISH block, 290001 through 290008, eight contiguous members.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FISH_DATA", Value=290001)]
		CS_LOGIC_CMD_FISH_DATA = 290001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FISH_START", Value=290002)]
		CS_LOGIC_CMD_FISH_START = 290002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FISH_FINISH", Value=290003)]
		CS_LOGIC_CMD_FISH_FINISH = 290003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FISH_REFRESH_TARGET", Value=290004)]
		CS_LOGIC_CMD_FISH_REFRESH_TARGET = 290004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FISH_BUY_FISH_ROD", Value=290005)]
		CS_LOGIC_CMD_FISH_BUY_FISH_ROD = 290005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FISH_BUY_BAIT", Value=290006)]
		CS_LOGIC_CMD_FISH_BUY_BAIT = 290006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FISH_GET_REWARD", Value=290007)]
		CS_LOGIC_CMD_FISH_GET_REWARD = 290007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FISH_SWEEP", Value=290008)]
		CS_LOGIC_CMD_FISH_SWEEP = 290008,
		
		/// <summary>
		/// ARTIFACT block, 300001 and 300002.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ARTIFACT_INFO", Value=300001)]
		CS_LOGIC_CMD_ARTIFACT_INFO = 300001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ARTIFACT_REFINING", Value=300002)]
		CS_LOGIC_CMD_ARTIFACT_REFINING = 300002,
		
		/// <summary>
		/// Opens the WHEELWAR block: 310001–310003, then 310005–310008. No member uses 310004.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WHEELWAR_DATA", Value=310001)]
		CS_LOGIC_CMD_WHEELWAR_DATA = 310001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WHEELWAR_SET_CARD", Value=310002)]
		CS_LOGIC_CMD_WHEELWAR_SET_CARD = 310002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WHEELWAR_GET_REWARD", Value=310003)]
		CS_LOGIC_CMD_WHEELWAR_GET_REWARD = 310003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WHEELWAR_GET_BUFF", Value=310005)]
		CS_LOGIC_CMD_WHEELWAR_GET_BUFF = 310005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WHEELWAR_FINISH", Value=310006)]
		CS_LOGIC_CMD_WHEELWAR_FINISH = 310006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WHEELWAR_SAVE_RECORD", Value=310007)]
		CS_LOGIC_CMD_WHEELWAR_SAVE_RECORD = 310007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WHEELWAR_LOGIN", Value=310008)]
		CS_LOGIC_CMD_WHEELWAR_LOGIN = 310008,
		
		/// <summary>
		/// Single member in the 320000 block.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DATAEYE_INFO", Value=320001)]
		CS_LOGIC_CMD_DATAEYE_INFO = 320001,
		
		/// <summary>
		/// WORLDBOSS block, 330001 through 330010, ten contiguous members.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WORLDBOSS_INFO", Value=330001)]
		CS_LOGIC_CMD_WORLDBOSS_INFO = 330001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WORLDBOSS_DAMAGE", Value=330002)]
		CS_LOGIC_CMD_WORLDBOSS_DAMAGE = 330002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WORLDBOSS_NOTIFYRANK", Value=330003)]
		CS_LOGIC_CMD_WORLDBOSS_NOTIFYRANK = 330003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WORLDBOSS_DEAD", Value=330004)]
		CS_LOGIC_CMD_WORLDBOSS_DEAD = 330004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WORLDBOSS_FUHUO", Value=330005)]
		CS_LOGIC_CMD_WORLDBOSS_FUHUO = 330005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WORLDBOSS_END", Value=330006)]
		CS_LOGIC_CMD_WORLDBOSS_END = 330006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WORLDBOSS_HPSYN", Value=330007)]
		CS_LOGIC_CMD_WORLDBOSS_HPSYN = 330007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WORLDBOSS_TOPRANK", Value=330008)]
		CS_LOGIC_CMD_WORLDBOSS_TOPRANK = 330008,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WORLDBOSS_START", Value=330009)]
		CS_LOGIC_CMD_WORLDBOSS_START = 330009,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WORLDBOSS_ENTERORLEAVE", Value=330010)]
		CS_LOGIC_CMD_WORLDBOSS_ENTERORLEAVE = 330010,
		
		/// <summary>
		/// A GUILD_ stem in the 340000 block. GUILD names appear in several blocks (280000, 340000,
		/// 350000, 360000, 370000, 480000, 530000), so the stem alone does not identify a block.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_DICE_DATA", Value=340001)]
		CS_LOGIC_CMD_GUILD_DICE_DATA = 340001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_DICE_START", Value=340002)]
		CS_LOGIC_CMD_GUILD_DICE_START = 340002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_DICE_GET_REWARD", Value=340003)]
		CS_LOGIC_CMD_GUILD_DICE_GET_REWARD = 340003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_DICE_BUY_TIMES", Value=340004)]
		CS_LOGIC_CMD_GUILD_DICE_BUY_TIMES = 340004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_DICE_LEVEL_CHANGE_PUSH", Value=340005)]
		CS_LOGIC_CMD_GUILD_DICE_LEVEL_CHANGE_PUSH = 340005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_DICE_GIFT_TIMES", Value=340006)]
		CS_LOGIC_CMD_GUILD_DICE_GIFT_TIMES = 340006,
		
		/// <summary>
		/// Opens GUILD_PWORLD, 350001 through 350010. Its values are exactly 300000 above the
		/// PWORLD values 50001–50010, but the suffixes differ position by position: 350002 is
		/// OPEN_CITY while 50002 is START. One number cannot be derived from the other.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PWORLD_DATA", Value=350001)]
		CS_LOGIC_CMD_GUILD_PWORLD_DATA = 350001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PWORLD_OPEN_CITY", Value=350002)]
		CS_LOGIC_CMD_GUILD_PWORLD_OPEN_CITY = 350002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PWORLD_START", Value=350003)]
		CS_LOGIC_CMD_GUILD_PWORLD_START = 350003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PWORLD_FINISH", Value=350004)]
		CS_LOGIC_CMD_GUILD_PWORLD_FINISH = 350004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PWORLD_BUY_TIMES", Value=350005)]
		CS_LOGIC_CMD_GUILD_PWORLD_BUY_TIMES = 350005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PWORLD_RANK", Value=350006)]
		CS_LOGIC_CMD_GUILD_PWORLD_RANK = 350006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PWORLD_SCHEDULE_PUSH", Value=350007)]
		CS_LOGIC_CMD_GUILD_PWORLD_SCHEDULE_PUSH = 350007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PWORLD_RESET_CITY_PUSH", Value=350008)]
		CS_LOGIC_CMD_GUILD_PWORLD_RESET_CITY_PUSH = 350008,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PWORLD_START_PUSH", Value=350009)]
		CS_LOGIC_CMD_GUILD_PWORLD_START_PUSH = 350009,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PWORLD_GET_FIRST_REWARD", Value=350010)]
		CS_LOGIC_CMD_GUILD_PWORLD_GET_FIRST_REWARD = 350010,
		
		/// <summary>
		/// ZLP block, 360001 through 360004. The stem is used as written.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ZLP_INFO", Value=360001)]
		CS_LOGIC_CMD_GUILD_ZLP_INFO = 360001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ZLP_REQ", Value=360002)]
		CS_LOGIC_CMD_GUILD_ZLP_REQ = 360002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ZLP_FEN", Value=360003)]
		CS_LOGIC_CMD_GUILD_ZLP_FEN = 360003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ZLP_NOTIFY", Value=360004)]
		CS_LOGIC_CMD_GUILD_ZLP_NOTIFY = 360004,
		
		/// <summary>
		/// GUILD_MINE block, 370001 through 370003.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_MINE_DATA", Value=370001)]
		CS_LOGIC_CMD_GUILD_MINE_DATA = 370001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_MINE_START", Value=370002)]
		CS_LOGIC_CMD_GUILD_MINE_START = 370002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_MINE_COLORFULSTONE_PUSH", Value=370003)]
		CS_LOGIC_CMD_GUILD_MINE_COLORFULSTONE_PUSH = 370003,
		
		/// <summary>
		/// Opens the GEM block: 380001 through 380007, then 380012. 380008–380011 are unused.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GEM_COMPOUND", Value=380001)]
		CS_LOGIC_CMD_GEM_COMPOUND = 380001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GEM_INFO", Value=380002)]
		CS_LOGIC_CMD_GEM_INFO = 380002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GEM_EQUIP", Value=380003)]
		CS_LOGIC_CMD_GEM_EQUIP = 380003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GEM_UNEQUIP", Value=380004)]
		CS_LOGIC_CMD_GEM_UNEQUIP = 380004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GEM_OPEN_HOLE", Value=380005)]
		CS_LOGIC_CMD_GEM_OPEN_HOLE = 380005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GEM_COMPOUND_HOLE", Value=380006)]
		CS_LOGIC_CMD_GEM_COMPOUND_HOLE = 380006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GEM_COMPOUND_AUTO", Value=380007)]
		CS_LOGIC_CMD_GEM_COMPOUND_AUTO = 380007,
		
		/// <summary>
		/// Isolated GEM value 380012, five above the end of the run before it.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GEM_OPEN_PAGE", Value=380012)]
		CS_LOGIC_CMD_GEM_OPEN_PAGE = 380012,
		
		/// <summary>
		/// SNATCH block, 390001 through 390009, nine contiguous members.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SNATCH_INFO", Value=390001)]
		CS_LOGIC_CMD_SNATCH_INFO = 390001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SNATCH_SEARCH", Value=390002)]
		CS_LOGIC_CMD_SNATCH_SEARCH = 390002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SNATCH_START", Value=390003)]
		CS_LOGIC_CMD_SNATCH_START = 390003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SNATCH_FINISH", Value=390004)]
		CS_LOGIC_CMD_SNATCH_FINISH = 390004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SNATCH_DEL_RECORD", Value=390005)]
		CS_LOGIC_CMD_SNATCH_DEL_RECORD = 390005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SNATCH_BUY_AVOID", Value=390006)]
		CS_LOGIC_CMD_SNATCH_BUY_AVOID = 390006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SNATCH_REVENGE_INFO", Value=390007)]
		CS_LOGIC_CMD_SNATCH_REVENGE_INFO = 390007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SNATCH_SWEEP", Value=390008)]
		CS_LOGIC_CMD_SNATCH_SWEEP = 390008,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SNATCH_BUY_POWER", Value=390009)]
		CS_LOGIC_CMD_SNATCH_BUY_POWER = 390009,
		
		/// <summary>
		/// Only member in the 410000 block. No member falls between 390009 and 410001.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUIDE_REWARD", Value=410001)]
		CS_LOGIC_CMD_GUIDE_REWARD = 410001,
		
		/// <summary>
		/// SENDFLOWERS block, 420001 through 420004.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SENDFLOWERS_DATA", Value=420001)]
		CS_LOGIC_CMD_SENDFLOWERS_DATA = 420001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SENDFLOWERS_SEND", Value=420002)]
		CS_LOGIC_CMD_SENDFLOWERS_SEND = 420002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SENDFLOWERS_RECEIVE_PUSH", Value=420003)]
		CS_LOGIC_CMD_SENDFLOWERS_RECEIVE_PUSH = 420003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SENDFLOWERS_OPP_RECEIVE", Value=420004)]
		CS_LOGIC_CMD_SENDFLOWERS_OPP_RECEIVE = 420004,
		
		/// <summary>
		/// PHALANX block, 430001 through 430005, five contiguous members.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PHALANX_DATA", Value=430001)]
		CS_LOGIC_CMD_PHALANX_DATA = 430001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PHALANX_LEVEL_UP", Value=430002)]
		CS_LOGIC_CMD_PHALANX_LEVEL_UP = 430002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PHALANX_SPACE_UP", Value=430003)]
		CS_LOGIC_CMD_PHALANX_SPACE_UP = 430003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PHALANX_SET_CARD", Value=430004)]
		CS_LOGIC_CMD_PHALANX_SET_CARD = 430004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PHALANX_AUTO_SPACE_UP", Value=430005)]
		CS_LOGIC_CMD_PHALANX_AUTO_SPACE_UP = 430005,
		
		/// <summary>
		/// Opens the TWORLD names. Values run 440001, 440002, 440004, then 440006 through 440021.
		/// 440003 and 440005 are unused.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_ROOM_LIST", Value=440001)]
		CS_LOGIC_CMD_TWORLD_ROOM_LIST = 440001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_CREATE", Value=440002)]
		CS_LOGIC_CMD_TWORLD_CREATE = 440002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_JOIN", Value=440004)]
		CS_LOGIC_CMD_TWORLD_JOIN = 440004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_JOIN_PUSH", Value=440006)]
		CS_LOGIC_CMD_TWORLD_JOIN_PUSH = 440006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_LEAVE", Value=440007)]
		CS_LOGIC_CMD_TWORLD_LEAVE = 440007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_LEAVE_PUSH", Value=440008)]
		CS_LOGIC_CMD_TWORLD_LEAVE_PUSH = 440008,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_KICK", Value=440009)]
		CS_LOGIC_CMD_TWORLD_KICK = 440009,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_INVITE", Value=440010)]
		CS_LOGIC_CMD_TWORLD_INVITE = 440010,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_INVITE_PUSH", Value=440011)]
		CS_LOGIC_CMD_TWORLD_INVITE_PUSH = 440011,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_REPLY", Value=440012)]
		CS_LOGIC_CMD_TWORLD_REPLY = 440012,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_REPLY_PUSH", Value=440013)]
		CS_LOGIC_CMD_TWORLD_REPLY_PUSH = 440013,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_INVITE_WORLD", Value=440014)]
		CS_LOGIC_CMD_TWORLD_INVITE_WORLD = 440014,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_INVITE_WORLD_PUSH", Value=440015)]
		CS_LOGIC_CMD_TWORLD_INVITE_WORLD_PUSH = 440015,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_READY", Value=440016)]
		CS_LOGIC_CMD_TWORLD_READY = 440016,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_READY_PUSH", Value=440017)]
		CS_LOGIC_CMD_TWORLD_READY_PUSH = 440017,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_CHAT", Value=440018)]
		CS_LOGIC_CMD_TWORLD_CHAT = 440018,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_CHAT_PUSH", Value=440019)]
		CS_LOGIC_CMD_TWORLD_CHAT_PUSH = 440019,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_ADD_REWARD", Value=440020)]
		CS_LOGIC_CMD_TWORLD_ADD_REWARD = 440020,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_ADD_REWARD_PUSH", Value=440021)]
		CS_LOGIC_CMD_TWORLD_ADD_REWARD_PUSH = 440021,
		
		/// <summary>
		/// TWORLD numbering jumps from 440021 to 440030, leaving 440022–440029 unused. It then runs
		/// without gaps to 440039.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_START", Value=440030)]
		CS_LOGIC_CMD_TWORLD_START = 440030,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_START_PUSH", Value=440031)]
		CS_LOGIC_CMD_TWORLD_START_PUSH = 440031,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_LOADED", Value=440032)]
		CS_LOGIC_CMD_TWORLD_LOADED = 440032,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_LOADED_PUSH", Value=440033)]
		CS_LOGIC_CMD_TWORLD_LOADED_PUSH = 440033,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_SYNC", Value=440034)]
		CS_LOGIC_CMD_TWORLD_SYNC = 440034,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_SYNC_PUSH", Value=440035)]
		CS_LOGIC_CMD_TWORLD_SYNC_PUSH = 440035,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_RELIVE", Value=440036)]
		CS_LOGIC_CMD_TWORLD_RELIVE = 440036,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_QUIT", Value=440037)]
		CS_LOGIC_CMD_TWORLD_QUIT = 440037,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_LOADING_TIMEOUT", Value=440038)]
		CS_LOGIC_CMD_TWORLD_LOADING_TIMEOUT = 440038,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_LOADING_TIMEOUT_PUSH", Value=440039)]
		CS_LOGIC_CMD_TWORLD_LOADING_TIMEOUT_PUSH = 440039,
		
		/// <summary>
		/// TEAM names share the 440000 block with TWORLD but start at 440101. They run through
		/// 440119 and then resume at 440121. The hundreds digit separates the two stems' ranges.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_DETAILINFO", Value=440101)]
		CS_LOGIC_CMD_TEAM_DETAILINFO = 440101,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_SAMPLEINFO", Value=440102)]
		CS_LOGIC_CMD_TEAM_SAMPLEINFO = 440102,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_TEAM_DETAILINFO_PUSH", Value=440103)]
		SC_LOGIC_CMD_TEAM_DETAILINFO_PUSH = 440103,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_TEAM_SAMPLEINFO_PUSH", Value=440104)]
		SC_LOGIC_CMD_TEAM_SAMPLEINFO_PUSH = 440104,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_MANAGE", Value=440105)]
		CS_LOGIC_CMD_TEAM_MANAGE = 440105,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_NEAR_ROLE", Value=440106)]
		CS_LOGIC_CMD_NEAR_ROLE = 440106,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_NEAR_ROLE_PUSH", Value=440107)]
		SC_LOGIC_CMD_NEAR_ROLE_PUSH = 440107,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_JOIN_TEAM", Value=440108)]
		SC_LOGIC_CMD_JOIN_TEAM = 440108,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_LEAVE_TEAM", Value=440109)]
		SC_LOGIC_CMD_LEAVE_TEAM = 440109,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_UPDATE_TEAM", Value=440110)]
		SC_LOGIC_CMD_UPDATE_TEAM = 440110,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_TEAM_AREA_INVITE", Value=440111)]
		SC_LOGIC_CMD_TEAM_AREA_INVITE = 440111,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_MEMBER_PROFIT", Value=440112)]
		SC_LOGIC_CMD_MEMBER_PROFIT = 440112,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PWORLD_START", Value=440113)]
		CS_LOGIC_CMD_TEAM_PWORLD_START = 440113,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PWORLD_START_PUSH", Value=440114)]
		CS_LOGIC_CMD_TEAM_PWORLD_START_PUSH = 440114,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PWORLD_START_ASK", Value=440115)]
		CS_LOGIC_CMD_TEAM_PWORLD_START_ASK = 440115,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PWORLD_ASK_REACT", Value=440116)]
		CS_LOGIC_CMD_TEAM_PWORLD_ASK_REACT = 440116,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_TEAM_PWORLD_ASK_LEADER_PUSH", Value=440117)]
		SC_LOGIC_CMD_TEAM_PWORLD_ASK_LEADER_PUSH = 440117,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_TEAM_PWORLD_ASK_MEMBER_PUSH", Value=440118)]
		SC_LOGIC_CMD_TEAM_PWORLD_ASK_MEMBER_PUSH = 440118,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PWORLD_ASK_INFO", Value=440119)]
		CS_LOGIC_CMD_TEAM_PWORLD_ASK_INFO = 440119,
		
		/// <summary>
		/// Value 440121. No member uses 440120.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_AUTO_MATCHING", Value=440121)]
		CS_LOGIC_CMD_TEAM_AUTO_MATCHING = 440121,
		
		/// <summary>
		/// Opens the GWAR_SIEGE run, 450001 through 450015. It has no gaps in value, though not in
		/// value order in source.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_ENTER", Value=450001)]
		CS_LOGIC_CMD_GWAR_SIEGE_ENTER = 450001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_LEAVE", Value=450002)]
		CS_LOGIC_CMD_GWAR_SIEGE_LEAVE = 450002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_INSPIRE", Value=450003)]
		CS_LOGIC_CMD_GWAR_SIEGE_INSPIRE = 450003,
		
		/// <summary>
		/// Numbered 450011 but declared between 450003 and 450004. Sorted listings place it after
		/// GWAR_SIEGE_GRANK at 450010.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_INSPIRE_PUSH", Value=450011)]
		CS_LOGIC_CMD_GWAR_SIEGE_INSPIRE_PUSH = 450011,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_START", Value=450004)]
		CS_LOGIC_CMD_GWAR_SIEGE_START = 450004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_SYNC", Value=450005)]
		CS_LOGIC_CMD_GWAR_SIEGE_SYNC = 450005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_DEAD", Value=450006)]
		CS_LOGIC_CMD_GWAR_SIEGE_DEAD = 450006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_RELIVE", Value=450007)]
		CS_LOGIC_CMD_GWAR_SIEGE_RELIVE = 450007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_VICTORY", Value=450008)]
		CS_LOGIC_CMD_GWAR_SIEGE_VICTORY = 450008,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_RANK", Value=450009)]
		CS_LOGIC_CMD_GWAR_SIEGE_RANK = 450009,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_GRANK", Value=450010)]
		CS_LOGIC_CMD_GWAR_SIEGE_GRANK = 450010,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_GTOP", Value=450012)]
		CS_LOGIC_CMD_GWAR_SIEGE_GTOP = 450012,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_ROLE_NUM", Value=450013)]
		CS_LOGIC_CMD_GWAR_SIEGE_ROLE_NUM = 450013,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_UI_ENTER", Value=450014)]
		CS_LOGIC_CMD_GWAR_SIEGE_UI_ENTER = 450014,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_HARM_TIMES", Value=450015)]
		CS_LOGIC_CMD_GWAR_SIEGE_HARM_TIMES = 450015,
		
		/// <summary>
		/// Opens the DUEL names at 450101, inside the same block as GWAR_SIEGE but offset by one
		/// hundred. The first run is 450101 through 450108.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_GUILDS", Value=450101)]
		CS_LOGIC_CMD_GWAR_DUEL_GUILDS = 450101,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_CAN_ENTER", Value=450102)]
		CS_LOGIC_CMD_GWAR_DUEL_CAN_ENTER = 450102,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_ENTER", Value=450103)]
		CS_LOGIC_CMD_GWAR_DUEL_ENTER = 450103,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_LEAVE", Value=450104)]
		CS_LOGIC_CMD_GWAR_DUEL_LEAVE = 450104,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_GET_OPPONENT", Value=450105)]
		CS_LOGIC_CMD_GWAR_DUEL_GET_OPPONENT = 450105,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_FIGTH_OVER", Value=450106)]
		CS_LOGIC_CMD_GWAR_DUEL_FIGTH_OVER = 450106,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_FIGTH_PUSH", Value=450107)]
		CS_LOGIC_CMD_GWAR_DUEL_FIGTH_PUSH = 450107,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_ROUND_RST", Value=450108)]
		CS_LOGIC_CMD_GWAR_DUEL_ROUND_RST = 450108,
		
		/// <summary>
		/// Second DUEL run, 450121 through 450127. 450109–450120 are unused.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_STATUS", Value=450121)]
		CS_LOGIC_CMD_GWAR_DUEL_STATUS = 450121,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_RESULT", Value=450122)]
		CS_LOGIC_CMD_GWAR_DUEL_RESULT = 450122,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_PARIS", Value=450123)]
		CS_LOGIC_CMD_GWAR_DUEL_PARIS = 450123,
		
		/// <summary>
		/// Lacks the DUEL_ part of the stem but sits inside the 450121–450127 run, like
		/// GWAR_CLIENT_UI below it.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_GM_TIME", Value=450124)]
		CS_LOGIC_CMD_GWAR_GM_TIME = 450124,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_CLIENT_UI", Value=450125)]
		CS_LOGIC_CMD_GWAR_CLIENT_UI = 450125,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_ROLE_NUM", Value=450126)]
		CS_LOGIC_CMD_GWAR_DUEL_ROLE_NUM = 450126,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_UI_ENTER", Value=450127)]
		CS_LOGIC_CMD_GWAR_DUEL_UI_ENTER = 450127,
		
		/// <summary>
		/// Opens the EQUIP block: 460001 through 460017, then 460019. Two SC_ names, at 460008 and
		/// 460012, are placed among the CS_ names.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_DATA", Value=460001)]
		CS_LOGIC_CMD_EQUIP_DATA = 460001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_STRENGTH", Value=460002)]
		CS_LOGIC_CMD_EQUIP_STRENGTH = 460002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_AWAKE", Value=460003)]
		CS_LOGIC_CMD_EQUIP_AWAKE = 460003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_CLOTH", Value=460004)]
		CS_LOGIC_CMD_EQUIP_CLOTH = 460004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_COMPOSE", Value=460005)]
		CS_LOGIC_CMD_EQUIP_COMPOSE = 460005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_ACTIVE", Value=460006)]
		CS_LOGIC_CMD_EQUIP_ACTIVE = 460006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_SELL", Value=460007)]
		CS_LOGIC_CMD_EQUIP_SELL = 460007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_EQUIP_GET_PUSH", Value=460008)]
		SC_LOGIC_CMD_EQUIP_GET_PUSH = 460008,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_SWAP_WEAPON", Value=460009)]
		CS_LOGIC_CMD_EQUIP_SWAP_WEAPON = 460009,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_DOWN", Value=460010)]
		CS_LOGIC_CMD_EQUIP_DOWN = 460010,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WEAPON_DISCOUNT", Value=460011)]
		CS_LOGIC_CMD_WEAPON_DISCOUNT = 460011,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_EQUIP_INFO_PUSH", Value=460012)]
		SC_LOGIC_CMD_EQUIP_INFO_PUSH = 460012,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_SELL_QUALITY", Value=460013)]
		CS_LOGIC_CMD_EQUIP_SELL_QUALITY = 460013,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_STRENGTH_QUALITY", Value=460014)]
		CS_LOGIC_CMD_EQUIP_STRENGTH_QUALITY = 460014,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_RESOLVE", Value=460015)]
		CS_LOGIC_CMD_EQUIP_RESOLVE = 460015,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_ADVANCE", Value=460016)]
		CS_LOGIC_CMD_EQUIP_ADVANCE = 460016,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_PROMOTION", Value=460017)]
		CS_LOGIC_CMD_EQUIP_PROMOTION = 460017,
		
		/// <summary>
		/// Value 460019. No member uses 460018.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_REFINE", Value=460019)]
		CS_LOGIC_CMD_EQUIP_REFINE = 460019,
		
		/// <summary>
		/// Starts the 470000 range, which is split by thousands rather than by ten-thousands:
		/// 471001, 472001, 473000, 474001 and 475001 each open a run. This PVP run covers 471001
		/// through 471005.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PVP_CHANLLENGE", Value=471001)]
		CS_LOGIC_CMD_PVP_CHANLLENGE = 471001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PVP_CHANLLENGE_PUSH", Value=471002)]
		CS_LOGIC_CMD_PVP_CHANLLENGE_PUSH = 471002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PVP_CHANLLENGE_REPLY", Value=471003)]
		CS_LOGIC_CMD_PVP_CHANLLENGE_REPLY = 471003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PVP_CHANLLENGE_ACCEPTED", Value=471004)]
		CS_LOGIC_CMD_PVP_CHANLLENGE_ACCEPTED = 471004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PVP_CHANLLENGE_REJECTED", Value=471005)]
		CS_LOGIC_CMD_PVP_CHANLLENGE_REJECTED = 471005,
		
		/// <summary>
		/// These names drop LOGIC_CMD_ and begin CS_CHANLLENGE_ directly, but the number space is
		/// the same. The run is 472001 through 472006.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_SYNC", Value=472001)]
		CS_CHANLLENGE_SYNC = 472001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_SYNC_PUSH", Value=472002)]
		CS_CHANLLENGE_SYNC_PUSH = 472002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_MOVE", Value=472003)]
		CS_CHANLLENGE_MOVE = 472003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_MOVE_PUSH", Value=472004)]
		CS_CHANLLENGE_MOVE_PUSH = 472004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_INPUT", Value=472005)]
		CS_CHANLLENGE_INPUT = 472005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_INPUT_PUSH", Value=472006)]
		CS_CHANLLENGE_INPUT_PUSH = 472006,
		
		/// <summary>
		/// Resumes at 472009, leaving 472007 and 472008 unused. The run then continues without gaps
		/// to 472038, pairing names with and without the _PUSH suffix on adjacent numbers.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_READY", Value=472009)]
		CS_CHANLLENGE_READY = 472009,
		
		/// <summary>
		/// SC_ twin of CS_CHANLLENGE_READY just above, one number higher at 472010.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"SC_CHANLLENGE_READY", Value=472010)]
		SC_CHANLLENGE_READY = 472010,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_BUFF", Value=472011)]
		CS_CHANLLENGE_BUFF = 472011,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_BUFF_PUSH", Value=472012)]
		CS_CHANLLENGE_BUFF_PUSH = 472012,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_NORMAL_ATTACK_DAMAGE", Value=472013)]
		CS_CHANLLENGE_NORMAL_ATTACK_DAMAGE = 472013,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_NORMAL_ATTACK_DAMAGE_PUSH", Value=472014)]
		CS_CHANLLENGE_NORMAL_ATTACK_DAMAGE_PUSH = 472014,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_BUFF_CHANGE_ATTR", Value=472015)]
		CS_CHANLLENGE_BUFF_CHANGE_ATTR = 472015,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_BUFF_CHANGE_ATTR_PUSH", Value=472016)]
		CS_CHANLLENGE_BUFF_CHANGE_ATTR_PUSH = 472016,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_QUIT", Value=472017)]
		CS_CHANLLENGE_QUIT = 472017,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_QUIT_PUSH", Value=472018)]
		CS_CHANLLENGE_QUIT_PUSH = 472018,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_RESULT", Value=472019)]
		CS_CHANLLENGE_RESULT = 472019,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_USE_ITEM", Value=472020)]
		CS_CHANLLENGE_USE_ITEM = 472020,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_CHANLLENGE_USE_ITEM", Value=472021)]
		SC_CHANLLENGE_USE_ITEM = 472021,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_CHANLLENGE_USE_ITEM_PUSH", Value=472022)]
		SC_CHANLLENGE_USE_ITEM_PUSH = 472022,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_DEMAGE_POP", Value=472023)]
		CS_CHANLLENGE_DEMAGE_POP = 472023,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_DEMAGE_POP_PUSH", Value=472024)]
		CS_CHANLLENGE_DEMAGE_POP_PUSH = 472024,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_SKILL_MOVE", Value=472025)]
		CS_CHANLLENGE_SKILL_MOVE = 472025,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_SKILL_MOVE_PUSH", Value=472026)]
		CS_CHANLLENGE_SKILL_MOVE_PUSH = 472026,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_PET_MOVE", Value=472027)]
		CS_CHANLLENGE_PET_MOVE = 472027,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_PET_MOVE_PUSH", Value=472028)]
		CS_CHANLLENGE_PET_MOVE_PUSH = 472028,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_PET_BUFF", Value=472029)]
		CS_CHANLLENGE_PET_BUFF = 472029,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_PET_BUFF_PUSH", Value=472030)]
		CS_CHANLLENGE_PET_BUFF_PUSH = 472030,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_PET_CHANGE", Value=472031)]
		CS_CHANLLENGE_PET_CHANGE = 472031,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_PET_CHANGE_PUSH", Value=472032)]
		CS_CHANLLENGE_PET_CHANGE_PUSH = 472032,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_PET_INPUT", Value=472033)]
		CS_CHANLLENGE_PET_INPUT = 472033,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_PET_INPUT_PUSH", Value=472034)]
		CS_CHANLLENGE_PET_INPUT_PUSH = 472034,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_PET_NORMAL_ATTACK_DAMAGE", Value=472035)]
		CS_CHANLLENGE_PET_NORMAL_ATTACK_DAMAGE = 472035,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_PET_NORMAL_ATTACK_DAMAGE_PUSH", Value=472036)]
		CS_CHANLLENGE_PET_NORMAL_ATTACK_DAMAGE_PUSH = 472036,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_PET_BUFF_CHANGE_ATTR", Value=472037)]
		CS_CHANLLENGE_PET_BUFF_CHANGE_ATTR = 472037,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_PET_BUFF_CHANGE_ATTR_PUSH", Value=472038)]
		CS_CHANLLENGE_PET_BUFF_CHANGE_ATTR_PUSH = 472038,
		
		/// <summary>
		/// Opens the BATTLE run at 473000 rather than 473001. It is contiguous through 473022,
		/// twenty-three members. Worked varint: 473000 mod 128 = 40 gives 0xA8; 3695 mod 128 = 111
		/// gives 0xEF; the top group 28 gives 0x1C. That is A8 EF 1C.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_INFO", Value=473000)]
		CS_LOGIC_CMD_BATTLE_INFO = 473000,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_START_BATTLE", Value=473001)]
		CS_LOGIC_CMD_BATTLE_START_BATTLE = 473001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_ROOM_CREATE", Value=473002)]
		CS_LOGIC_CMD_BATTLE_ROOM_CREATE = 473002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_INVITE_FRIENDS", Value=473003)]
		CS_LOGIC_CMD_BATTLE_INVITE_FRIENDS = 473003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_BATTLE_INVITE_FRIENDS", Value=473004)]
		SC_LOGIC_CMD_BATTLE_INVITE_FRIENDS = 473004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_INVITE_GUILD", Value=473005)]
		CS_LOGIC_CMD_BATTLE_INVITE_GUILD = 473005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_BATTLE_INVITE_GUILD", Value=473006)]
		SC_LOGIC_CMD_BATTLE_INVITE_GUILD = 473006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_ROOM_JOIN", Value=473007)]
		CS_LOGIC_CMD_BATTLE_ROOM_JOIN = 473007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_BATTLE_ROOM_JOIN", Value=473008)]
		SC_LOGIC_CMD_BATTLE_ROOM_JOIN = 473008,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_ROOM_QUITE", Value=473009)]
		CS_LOGIC_CMD_BATTLE_ROOM_QUITE = 473009,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_BATTLE_ROOM_QUITE", Value=473010)]
		SC_LOGIC_CMD_BATTLE_ROOM_QUITE = 473010,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_ROOM_DISSOLVE", Value=473011)]
		CS_LOGIC_CMD_BATTLE_ROOM_DISSOLVE = 473011,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_BATTLE_ROOM_DISSOLVE", Value=473012)]
		SC_LOGIC_CMD_BATTLE_ROOM_DISSOLVE = 473012,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_ROOM_READY", Value=473013)]
		CS_LOGIC_CMD_BATTLE_ROOM_READY = 473013,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_BATTLE_ROOM_READY", Value=473014)]
		SC_LOGIC_CMD_BATTLE_ROOM_READY = 473014,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_ROOM_START", Value=473015)]
		CS_LOGIC_CMD_BATTLE_ROOM_START = 473015,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_BATTLE_ROOM_START", Value=473016)]
		SC_LOGIC_CMD_BATTLE_ROOM_START = 473016,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_RECONNECT", Value=473017)]
		CS_LOGIC_CMD_BATTLE_RECONNECT = 473017,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_INVITE_WORLD", Value=473018)]
		CS_LOGIC_CMD_BATTLE_INVITE_WORLD = 473018,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_BATTLE_INVITE_WORLD", Value=473019)]
		SC_LOGIC_CMD_BATTLE_INVITE_WORLD = 473019,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_ROOM_TICK", Value=473020)]
		CS_LOGIC_CMD_BATTLE_ROOM_TICK = 473020,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_BATTLE_START_PUSH", Value=473021)]
		SC_LOGIC_CMD_BATTLE_START_PUSH = 473021,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_BATTLE_OVER_PUSH", Value=473022)]
		SC_LOGIC_CMD_BATTLE_OVER_PUSH = 473022,
		
		/// <summary>
		/// Run 474001 through 474010. It mixes the CS_BATTLE_, CS_PVP_CMD_ and SC_PVP_CMD_ stems,
		/// all sharing one contiguous count.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_BATTLE_ENTER", Value=474001)]
		CS_BATTLE_ENTER = 474001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_BATTLE_ENTER_PUSH", Value=474002)]
		CS_BATTLE_ENTER_PUSH = 474002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_PVP_CMD_BATTLE_KILL", Value=474003)]
		SC_PVP_CMD_BATTLE_KILL = 474003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_PVP_CMD_BATTLE_RELIVE", Value=474004)]
		CS_PVP_CMD_BATTLE_RELIVE = 474004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_PVP_CMD_BATTLE_RELIVE", Value=474005)]
		SC_PVP_CMD_BATTLE_RELIVE = 474005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_PVP_CMD_BATTLE_RESULT_PUSH", Value=474006)]
		SC_PVP_CMD_BATTLE_RESULT_PUSH = 474006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_PVP_CMD_BATTLE_SET_STATUS", Value=474007)]
		CS_PVP_CMD_BATTLE_SET_STATUS = 474007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_PVP_CMD_BATTLE_COUNT_DOWN", Value=474008)]
		SC_PVP_CMD_BATTLE_COUNT_DOWN = 474008,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_PVP_CMD_RECONNECT", Value=474009)]
		CS_PVP_CMD_RECONNECT = 474009,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_PVP_CMD_BATTLE_SET_STATUS", Value=474010)]
		SC_PVP_CMD_BATTLE_SET_STATUS = 474010,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_LADDER_1_DATA", Value=475001)]
		CS_LOGIC_CMD_LADDER_1_DATA = 475001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_LADDER_1_BUY_MULTIPLE", Value=575002)]
		CS_LOGIC_CMD_LADDER_1_BUY_MULTIPLE = 575002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_LADDER_1_MATCH", Value=475003)]
		CS_LOGIC_CMD_LADDER_1_MATCH = 475003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_LADDER_1_MATCH_PUSH", Value=475004)]
		SC_LOGIC_CMD_LADDER_1_MATCH_PUSH = 475004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_LADDER_1_MATCH_CANCEL", Value=475005)]
		CS_LOGIC_CMD_LADDER_1_MATCH_CANCEL = 475005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_LADDER_1_RESULT_PUSH", Value=475006)]
		SC_LOGIC_CMD_LADDER_1_RESULT_PUSH = 475006,
		
		/// <summary>
		/// GUILD_ESCORT block, 480001 through 480013, thirteen contiguous members. The unrelated
		/// ESCORT_ names sit at 591201 and up.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_DATA", Value=480001)]
		CS_LOGIC_CMD_GUILD_ESCORT_DATA = 480001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_BUY_TIMES", Value=480002)]
		CS_LOGIC_CMD_GUILD_ESCORT_BUY_TIMES = 480002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_CARRIAGE_INFO", Value=480003)]
		CS_LOGIC_CMD_GUILD_ESCORT_CARRIAGE_INFO = 480003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_RECORD_PUSH", Value=480004)]
		CS_LOGIC_CMD_GUILD_ESCORT_RECORD_PUSH = 480004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_START", Value=480005)]
		CS_LOGIC_CMD_GUILD_ESCORT_START = 480005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_FINISH", Value=480006)]
		CS_LOGIC_CMD_GUILD_ESCORT_FINISH = 480006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_REFRESH_CARRIAGE", Value=480007)]
		CS_LOGIC_CMD_GUILD_ESCORT_REFRESH_CARRIAGE = 480007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_GRAB_START", Value=480008)]
		CS_LOGIC_CMD_GUILD_ESCORT_GRAB_START = 480008,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_GRAB_FINISH", Value=480009)]
		CS_LOGIC_CMD_GUILD_ESCORT_GRAB_FINISH = 480009,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_GET_REWARD", Value=480010)]
		CS_LOGIC_CMD_GUILD_ESCORT_GET_REWARD = 480010,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_ONLINE_DATA", Value=480011)]
		CS_LOGIC_CMD_GUILD_ESCORT_ONLINE_DATA = 480011,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_BUY_ESCORT_TIMES", Value=480012)]
		CS_LOGIC_CMD_GUILD_ESCORT_BUY_ESCORT_TIMES = 480012,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_IS_GRABBED", Value=480013)]
		CS_LOGIC_CMD_GUILD_ESCORT_IS_GRABBED = 480013,
		
		/// <summary>
		/// TOWER block, 490001 through 490007, seven contiguous members.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TOWER_DATA", Value=490001)]
		CS_LOGIC_CMD_TOWER_DATA = 490001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TOWER_START", Value=490002)]
		CS_LOGIC_CMD_TOWER_START = 490002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TOWER_FINISH", Value=490003)]
		CS_LOGIC_CMD_TOWER_FINISH = 490003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TOWER_REVIVE", Value=490004)]
		CS_LOGIC_CMD_TOWER_REVIVE = 490004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TOWER_BUY_TIMES", Value=490005)]
		CS_LOGIC_CMD_TOWER_BUY_TIMES = 490005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TOWER_RESET_LAYER", Value=490006)]
		CS_LOGIC_CMD_TOWER_RESET_LAYER = 490006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TOWER_SWEEP", Value=490007)]
		CS_LOGIC_CMD_TOWER_SWEEP = 490007,
		
		/// <summary>
		/// PET block, 500001 through 500003. Each of the three uses the SC_ prefix.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_PET_ACTIVE_PUSH", Value=500001)]
		SC_LOGIC_CMD_PET_ACTIVE_PUSH = 500001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_PET_CHANGE_PUSH", Value=500002)]
		SC_LOGIC_CMD_PET_CHANGE_PUSH = 500002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_PET_LEVELUP", Value=500003)]
		SC_LOGIC_CMD_PET_LEVELUP = 500003,
		
		/// <summary>
		/// PACKAGE block, 510001 through 510004: two CS_ names followed by two SC_ names.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PACKAGE_DATA", Value=510001)]
		CS_LOGIC_CMD_PACKAGE_DATA = 510001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PACKAGE_OPEN", Value=510002)]
		CS_LOGIC_CMD_PACKAGE_OPEN = 510002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_PACKAGE_PUSH", Value=510003)]
		SC_LOGIC_CMD_PACKAGE_PUSH = 510003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_PACKAGE_INFO_PUSH", Value=510004)]
		SC_LOGIC_CMD_PACKAGE_INFO_PUSH = 510004,
		
		/// <summary>
		/// TURNTABLE block, 600001 through 600003. After it, source order runs 700001, 710001 and
		/// 800001, then drops back to 520001. Only sorted listings follow numeric order.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_TURNTABLE_SHOWINFO", Value=600001)]
		SC_LOGIC_CMD_TURNTABLE_SHOWINFO = 600001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_TURNTABLE_PROGRESSIVE", Value=600002)]
		SC_LOGIC_CMD_TURNTABLE_PROGRESSIVE = 600002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_TURNTABLE_SHOWINFO2", Value=600003)]
		SC_LOGIC_CMD_TURNTABLE_SHOWINFO2 = 600003,
		
		/// <summary>
		/// The 700000 block holds ROLECHECK at 700001 and the two SVIP names at 700002 and 700003.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ROLECHECK_ATK", Value=700001)]
		CS_LOGIC_CMD_ROLECHECK_ATK = 700001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SVIP_REQ_CODE", Value=700002)]
		CS_LOGIC_CMD_SVIP_REQ_CODE = 700002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SVIP_CHECK_CODE", Value=700003)]
		CS_LOGIC_CMD_SVIP_CHECK_CODE = 700003,
		
		/// <summary>
		/// WORSHIP block, 710001 through 710003: a CS_ and an SC_ name with the same stem, on
		/// adjacent numbers.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WORSHIP_INFO", Value=710001)]
		CS_LOGIC_CMD_WORSHIP_INFO = 710001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WORSHIP_WORSHIP", Value=710002)]
		CS_LOGIC_CMD_WORSHIP_WORSHIP = 710002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_WORSHIP_WORSHIP", Value=710003)]
		SC_LOGIC_CMD_WORSHIP_WORSHIP = 710003,
		
		/// <summary>
		/// FUWEN block, 800001 through 800011, eleven contiguous members with SC_ names at 800005
		/// and 800006.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FUWEN_EQUIP_UP", Value=800001)]
		CS_LOGIC_CMD_FUWEN_EQUIP_UP = 800001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FUWEN_EQUIP_DOWN", Value=800002)]
		CS_LOGIC_CMD_FUWEN_EQUIP_DOWN = 800002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FUWEN_STRENGTH", Value=800003)]
		CS_LOGIC_CMD_FUWEN_STRENGTH = 800003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FUWEN_DATA", Value=800004)]
		CS_LOGIC_CMD_FUWEN_DATA = 800004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_FUWEN_ADD", Value=800005)]
		SC_LOGIC_CMD_FUWEN_ADD = 800005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_FUWEN_DEL", Value=800006)]
		SC_LOGIC_CMD_FUWEN_DEL = 800006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FUWEN_ASC_ORDER_EQU", Value=800007)]
		CS_LOGIC_CMD_FUWEN_ASC_ORDER_EQU = 800007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FUWEN_ASC_ORDER_UNEQU", Value=800008)]
		CS_LOGIC_CMD_FUWEN_ASC_ORDER_UNEQU = 800008,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FUWEN_COMPOSE_EQUIP", Value=800009)]
		CS_LOGIC_CMD_FUWEN_COMPOSE_EQUIP = 800009,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FUWEN_COMPOSE_UNEQUIP", Value=800010)]
		CS_LOGIC_CMD_FUWEN_COMPOSE_UNEQUIP = 800010,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FUWEN_COMPOSE_ALL", Value=800011)]
		CS_LOGIC_CMD_FUWEN_COMPOSE_ALL = 800011,
		
		/// <summary>
		/// TITLE block, 520001 through 520004. It is declared after the 800000 block but falls
		/// between 510000 and 530000 in value.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TITLE_DATA", Value=520001)]
		CS_LOGIC_CMD_TITLE_DATA = 520001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TITLE_ACTIVE", Value=520002)]
		CS_LOGIC_CMD_TITLE_ACTIVE = 520002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TITLE_SET", Value=520003)]
		CS_LOGIC_CMD_TITLE_SET = 520003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TITLE_HIDE", Value=520004)]
		CS_LOGIC_CMD_TITLE_HIDE = 520004,
		
		/// <summary>
		/// Opens the GUILD_BOSS block: 530001 through 530011, plus 530100.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_BOSS_INFO", Value=530001)]
		CS_LOGIC_CMD_GUILD_BOSS_INFO = 530001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_BOSS_GROUP", Value=530002)]
		CS_LOGIC_CMD_GUILD_BOSS_GROUP = 530002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_BOSS_SET_DIFFICUL", Value=530003)]
		CS_LOGIC_CMD_GUILD_BOSS_SET_DIFFICUL = 530003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_GUILD_BOSS_DIFFICUL", Value=530004)]
		SC_LOGIC_CMD_GUILD_BOSS_DIFFICUL = 530004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_BOSS_ENTER", Value=530005)]
		CS_LOGIC_CMD_GUILD_BOSS_ENTER = 530005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_BOSS_OPEN", Value=530006)]
		CS_LOGIC_CMD_GUILD_BOSS_OPEN = 530006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_GUILD_BOSS_OPEN", Value=530007)]
		SC_LOGIC_CMD_GUILD_BOSS_OPEN = 530007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_GUILD_BOSS_PRE_END", Value=530008)]
		SC_LOGIC_CMD_GUILD_BOSS_PRE_END = 530008,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_GUILD_BOSS_OVER", Value=530009)]
		SC_LOGIC_CMD_GUILD_BOSS_OVER = 530009,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_GUILD_BOSS_SYNC", Value=530010)]
		SC_LOGIC_CMD_GUILD_BOSS_SYNC = 530010,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_BOSS_CLEAR_DEAD", Value=530011)]
		CS_LOGIC_CMD_GUILD_BOSS_CLEAR_DEAD = 530011,
		
		/// <summary>
		/// Lone value 530100, well past 530011. 530012–530099 are unused.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_GUILD_BOSS_LOAD", Value=530100)]
		SC_LOGIC_CMD_GUILD_BOSS_LOAD = 530100,
		
		/// <summary>
		/// Opens the PVE block. Values in source order are 540001, 540011, 540002, 540003, 540004,
		/// 540006, 540007, 540008, 540013, 540014 and 540015.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PVE_ENTERS", Value=540001)]
		CS_LOGIC_CMD_PVE_ENTERS = 540001,
		
		/// <summary>
		/// Numbered 540011 but declared second in the PVE block. Its name differs from the one
		/// above only by the trailing S.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PVE_ENTER", Value=540011)]
		CS_LOGIC_CMD_PVE_ENTER = 540011,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_PVE_MOVE", Value=540002)]
		SC_LOGIC_CMD_PVE_MOVE = 540002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_PVE_SKILL", Value=540003)]
		SC_LOGIC_CMD_PVE_SKILL = 540003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PVE_HARM", Value=540004)]
		CS_LOGIC_CMD_PVE_HARM = 540004,
		
		/// <summary>
		/// Value 540006. No member uses 540005. The CS_ and SC_ HARM names are two numbers apart
		/// rather than adjacent.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_PVE_HARM", Value=540006)]
		SC_LOGIC_CMD_PVE_HARM = 540006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_PVE_MAKE_MONSTER", Value=540007)]
		SC_LOGIC_CMD_PVE_MAKE_MONSTER = 540007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_PVE_GURD", Value=540008)]
		SC_LOGIC_CMD_PVE_GURD = 540008,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PVE_SKILL_MOVE", Value=540013)]
		CS_LOGIC_CMD_PVE_SKILL_MOVE = 540013,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_PVE_CRAZY", Value=540014)]
		SC_LOGIC_CMD_PVE_CRAZY = 540014,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_PVE_KILL", Value=540015)]
		SC_LOGIC_CMD_PVE_KILL = 540015,
		
		/// <summary>
		/// The 550000 range is split by thousands, like 470000: 551001, 552001 and 553001 each open
		/// a run. This one has a single member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_AREA_ADDR", Value=551001)]
		CS_LOGIC_CMD_AREA_ADDR = 551001,
		
		/// <summary>
		/// Opens the AREA run at 552001. It continues through 552025 with 552003 unused and with
		/// 552010 and 552011 declared in reverse.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_AREA_CMD_HEARTBEAT", Value=552001)]
		CS_AREA_CMD_HEARTBEAT = 552001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_AREA_CMD_ENTER", Value=552002)]
		CS_AREA_CMD_ENTER = 552002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_AREA_CMD_UPDATE_MODEL", Value=552004)]
		SC_AREA_CMD_UPDATE_MODEL = 552004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_AREA_CMD_UPDATE_FIGHT", Value=552005)]
		CS_AREA_CMD_UPDATE_FIGHT = 552005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_AREA_CMD_UPDATE_FIGHT", Value=552006)]
		SC_AREA_CMD_UPDATE_FIGHT = 552006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_AREA_CMD_UPDATE_WEAPON", Value=552007)]
		SC_AREA_CMD_UPDATE_WEAPON = 552007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_AREA_CMD_KILL", Value=552008)]
		SC_AREA_CMD_KILL = 552008,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_AREA_CMD_NAME_SYNC", Value=552009)]
		SC_AREA_CMD_NAME_SYNC = 552009,
		
		/// <summary>
		/// Numbered 552011 but declared before 552010. Sorted listings place SET_TARGET first.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"SC_AREA_CMD_NAME_SYNC_FULL", Value=552011)]
		SC_AREA_CMD_NAME_SYNC_FULL = 552011,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_AREA_CMD_SET_TARGET", Value=552010)]
		CS_AREA_CMD_SET_TARGET = 552010,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_AREA_CMD_KING_STATUE_SYNCHP", Value=552012)]
		SC_AREA_CMD_KING_STATUE_SYNCHP = 552012,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_AREA_CMD_KING_STATUE_DAMAGE", Value=552013)]
		CS_AREA_CMD_KING_STATUE_DAMAGE = 552013,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_AREA_CMD_KING_STATUE_REFRESH", Value=552014)]
		SC_AREA_CMD_KING_STATUE_REFRESH = 552014,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_AREA_CMD_KING_STATUE_LEAVE", Value=552015)]
		SC_AREA_CMD_KING_STATUE_LEAVE = 552015,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_AREA_CMD_KING_STATUE_ENTER", Value=552016)]
		SC_AREA_CMD_KING_STATUE_ENTER = 552016,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_AREA_CMD_BOSS_ADD_DAMAGE", Value=552017)]
		CS_AREA_CMD_BOSS_ADD_DAMAGE = 552017,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_AREA_CMD_BOSS_HP_SYNCHP", Value=552018)]
		SC_AREA_CMD_BOSS_HP_SYNCHP = 552018,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_AREA_CMD_TEAM_PWROLD_BOSS_PUSH", Value=552019)]
		SC_AREA_CMD_TEAM_PWROLD_BOSS_PUSH = 552019,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_AREA_CMD_TEAM_PWROLD_FINISHED_PUSH", Value=552020)]
		SC_AREA_CMD_TEAM_PWROLD_FINISHED_PUSH = 552020,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_AREA_CMD_TEAM_PWROLD_BATCH_CHANGE", Value=552021)]
		SC_AREA_CMD_TEAM_PWROLD_BATCH_CHANGE = 552021,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_AREA_CMD_TEAM_PWROLD_TRIGGER", Value=552022)]
		CS_AREA_CMD_TEAM_PWROLD_TRIGGER = 552022,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_AREA_CMD_TEAM_PWORLD_MONSTER_CHAT_POP", Value=552023)]
		SC_AREA_CMD_TEAM_PWORLD_MONSTER_CHAT_POP = 552023,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_AREA_CMD_TEAM_PWROLD_PROGRESS", Value=552024)]
		CS_AREA_CMD_TEAM_PWROLD_PROGRESS = 552024,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_AREA_CMD_TEAM_PWORLD_PROGRESS_UPDATE", Value=552025)]
		SC_AREA_CMD_TEAM_PWORLD_PROGRESS_UPDATE = 552025,
		
		/// <summary>
		/// Opens the COUNTRY run: 553001 through 553006, then 553008 through 553029. 553007 is
		/// unused.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_PICK_SALARY", Value=553001)]
		CS_LOGIC_CMD_COUNTRY_PICK_SALARY = 553001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_APPOINT", Value=553002)]
		CS_LOGIC_CMD_COUNTRY_APPOINT = 553002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_DONATE", Value=553003)]
		CS_LOGIC_CMD_COUNTRY_DONATE = 553003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_INFO", Value=553004)]
		CS_LOGIC_CMD_COUNTRY_INFO = 553004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_CHANGE_NOTICE", Value=553005)]
		CS_LOGIC_CMD_COUNTRY_CHANGE_NOTICE = 553005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_SET_COMMANDER", Value=553006)]
		CS_LOGIC_CMD_COUNTRY_SET_COMMANDER = 553006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_SEND_MAIL", Value=553008)]
		CS_LOGIC_CMD_COUNTRY_SEND_MAIL = 553008,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_UPGRADE_TECHNOLOGY", Value=553009)]
		CS_LOGIC_CMD_COUNTRY_UPGRADE_TECHNOLOGY = 553009,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_IMMIGRATE", Value=553010)]
		CS_LOGIC_CMD_COUNTRY_IMMIGRATE = 553010,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_UPGRADE_PEERAGE", Value=553011)]
		CS_LOGIC_CMD_COUNTRY_UPGRADE_PEERAGE = 553011,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_VIEW", Value=553012)]
		CS_LOGIC_CMD_COUNTRY_VIEW = 553012,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_JOB_INFO", Value=553013)]
		CS_LOGIC_CMD_COUNTRY_JOB_INFO = 553013,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_TREASURY_REWARD", Value=553014)]
		CS_LOGIC_CMD_COUNTRY_TREASURY_REWARD = 553014,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_TREASURY_LOG_INFO", Value=553015)]
		CS_LOGIC_CMD_COUNTRY_TREASURY_LOG_INFO = 553015,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_KING_THRONE", Value=553016)]
		CS_LOGIC_CMD_COUNTRY_KING_THRONE = 553016,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_KING_ELECT_ENROLL", Value=553017)]
		CS_LOGIC_CMD_COUNTRY_KING_ELECT_ENROLL = 553017,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_KING_ELECT_INFO", Value=553018)]
		CS_LOGIC_CMD_COUNTRY_KING_ELECT_INFO = 553018,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_KING_ELECT_ADD_MONEY", Value=553019)]
		CS_LOGIC_CMD_COUNTRY_KING_ELECT_ADD_MONEY = 553019,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_KING_ELECT_VOTE_INFO", Value=553020)]
		CS_LOGIC_CMD_COUNTRY_KING_ELECT_VOTE_INFO = 553020,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_KING_ELECT_VOTE", Value=553021)]
		CS_LOGIC_CMD_COUNTRY_KING_ELECT_VOTE = 553021,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_KING_ELECT_SET_NOTICE", Value=553022)]
		CS_LOGIC_CMD_COUNTRY_KING_ELECT_SET_NOTICE = 553022,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_LAST_REWARD_INFO", Value=553023)]
		CS_LOGIC_CMD_COUNTRY_LAST_REWARD_INFO = 553023,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_MAIN_PALACE_INFO", Value=553024)]
		CS_LOGIC_CMD_COUNTRY_MAIN_PALACE_INFO = 553024,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_WORKSHOP_INFO", Value=553025)]
		CS_LOGIC_CMD_COUNTRY_WORKSHOP_INFO = 553025,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_WORKSHOP_COMPOSE", Value=553026)]
		CS_LOGIC_CMD_COUNTRY_WORKSHOP_COMPOSE = 553026,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_CONTRIBUTION_REWARD", Value=553027)]
		CS_LOGIC_CMD_COUNTRY_CONTRIBUTION_REWARD = 553027,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_COMPOSE_INFO", Value=553028)]
		CS_LOGIC_CMD_COUNTRY_COMPOSE_INFO = 553028,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COUNTRY_BUILDING_INFO", Value=553029)]
		CS_LOGIC_CMD_COUNTRY_BUILDING_INFO = 553029,
		
		/// <summary>
		/// Single member in the 560000 block.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_COLLECTION", Value=560001)]
		CS_LOGIC_CMD_COLLECTION = 560001,
		
		/// <summary>
		/// MALL block, 570001 and 570002.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_MALL_DIAMOND_BUY", Value=570001)]
		CS_LOGIC_CMD_MALL_DIAMOND_BUY = 570001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_MALL_INFO", Value=570002)]
		CS_LOGIC_CMD_MALL_INFO = 570002,
		
		/// <summary>
		/// Block 580001 through 580003. It has three different stems: DAY_ACTIVE_INFO,
		/// ACTIVE_TIMES_CHANGE and GET_ACTIVE_REWARD.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DAY_ACTIVE_INFO", Value=580001)]
		CS_LOGIC_CMD_DAY_ACTIVE_INFO = 580001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ACTIVE_TIMES_CHANGE", Value=580002)]
		CS_LOGIC_CMD_ACTIVE_TIMES_CHANGE = 580002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GET_ACTIVE_REWARD", Value=580003)]
		CS_LOGIC_CMD_GET_ACTIVE_REWARD = 580003,
		
		/// <summary>
		/// RTMONSTER block, 590001 through 590007. It mixes the SC_AREA_CMD_ and CS_AREA_CMD_ stems
		/// in one contiguous count.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"SC_AREA_CMD_RTMONSTER_REFRESH_PUSH", Value=590001)]
		SC_AREA_CMD_RTMONSTER_REFRESH_PUSH = 590001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_AREA_CMD_RTMONSTER_FINISH_PUSH", Value=590002)]
		SC_AREA_CMD_RTMONSTER_FINISH_PUSH = 590002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_AREA_CMD_RTMONSTER_FINISH", Value=590003)]
		CS_AREA_CMD_RTMONSTER_FINISH = 590003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_AREA_CMD_RTMONSTER_CHANLLENGE_NORMAL_ATTACK_DAMAGE", Value=590004)]
		CS_AREA_CMD_RTMONSTER_CHANLLENGE_NORMAL_ATTACK_DAMAGE = 590004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_AREA_CMD_RTMONSTER_CHANLLENGE_NORMAL_ATTACK_DAMAGE_PUSH", Value=590005)]
		CS_AREA_CMD_RTMONSTER_CHANLLENGE_NORMAL_ATTACK_DAMAGE_PUSH = 590005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_AREA_CMD_RTMONSTER_KILL", Value=590006)]
		SC_AREA_CMD_RTMONSTER_KILL = 590006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_AREA_CMD_RTMONSTER_REWARD", Value=590007)]
		SC_AREA_CMD_RTMONSTER_REWARD = 590007,
		
		/// <summary>
		/// The 591000 range is split by hundreds. CWAR takes 591001–591006 and 591106–591108,
		/// ESCORT takes 591201–591211, FIND_EXP takes 591301–591302, and VOICE takes 591400–591419.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CWAR_DECLARE", Value=591001)]
		CS_LOGIC_CMD_CWAR_DECLARE = 591001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CWAR_INFO", Value=591002)]
		CS_LOGIC_CMD_CWAR_INFO = 591002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CWAR_HISTORY", Value=591003)]
		CS_LOGIC_CMD_CWAR_HISTORY = 591003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_CWAR_BEGIN", Value=591004)]
		SC_LOGIC_CMD_CWAR_BEGIN = 591004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_CWAR_END", Value=591005)]
		SC_LOGIC_CMD_CWAR_END = 591005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_CWAR_DECLARE_PUSH", Value=591006)]
		SC_LOGIC_CMD_CWAR_DECLARE_PUSH = 591006,
		
		/// <summary>
		/// Second CWAR run at 591106, in the next hundred after 591001–591006. 591007–591105 are
		/// unused.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_CWAR_GUARD_SYNC", Value=591106)]
		SC_LOGIC_CMD_CWAR_GUARD_SYNC = 591106,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CWAR_ATTACK_GUARD", Value=591107)]
		CS_LOGIC_CMD_CWAR_ATTACK_GUARD = 591107,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_CWAR_KILL_OR_DEAD", Value=591108)]
		SC_LOGIC_CMD_CWAR_KILL_OR_DEAD = 591108,
		
		/// <summary>
		/// ESCORT run, 591201 through 591211, eleven contiguous members.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ESCORT_INFO", Value=591201)]
		CS_LOGIC_CMD_ESCORT_INFO = 591201,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ESCORT_NOTIFY", Value=591202)]
		CS_LOGIC_CMD_ESCORT_NOTIFY = 591202,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ESCORT_ATTACK", Value=591203)]
		CS_LOGIC_CMD_ESCORT_ATTACK = 591203,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ESCORT_HP_NOTIFY", Value=591204)]
		CS_LOGIC_CMD_ESCORT_HP_NOTIFY = 591204,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ESCORT_REFRESH_QUALITY", Value=591205)]
		CS_LOGIC_CMD_ESCORT_REFRESH_QUALITY = 591205,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ESCORT_BUY_INSURANCE", Value=591206)]
		CS_LOGIC_CMD_ESCORT_BUY_INSURANCE = 591206,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ESCORT_START_NOTIFY", Value=591207)]
		CS_LOGIC_CMD_ESCORT_START_NOTIFY = 591207,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ESCORT_PROTECT_INFO", Value=591208)]
		CS_LOGIC_CMD_ESCORT_PROTECT_INFO = 591208,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ESCORT_PROTECT_OPEN", Value=591209)]
		CS_LOGIC_CMD_ESCORT_PROTECT_OPEN = 591209,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ESCORT_GIVE_SALARY", Value=591210)]
		CS_LOGIC_CMD_ESCORT_GIVE_SALARY = 591210,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ESCORT_FINISHED_NOTIFY", Value=591211)]
		CS_LOGIC_CMD_ESCORT_FINISHED_NOTIFY = 591211,
		
		/// <summary>
		/// FIND_EXP run, 591301 and 591302.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FIND_EXP_INFO", Value=591301)]
		CS_LOGIC_CMD_FIND_EXP_INFO = 591301,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FIND_EXP_FIND", Value=591302)]
		CS_LOGIC_CMD_FIND_EXP_FIND = 591302,
		
		/// <summary>
		/// VOICE run, 591400 through 591419, twenty contiguous members. It starts on the round
		/// hundred rather than at 591401, and CS_ and SC_ names are interleaved.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_VOICE_INFO", Value=591400)]
		CS_LOGIC_CMD_VOICE_INFO = 591400,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_VOICE_ANCHOR_GIFT", Value=591401)]
		CS_LOGIC_CMD_VOICE_ANCHOR_GIFT = 591401,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_VOICE_ANCHOR_GIFT", Value=591402)]
		SC_LOGIC_CMD_VOICE_ANCHOR_GIFT = 591402,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_VOICE_ANCHOR_CHANGE", Value=591403)]
		SC_LOGIC_CMD_VOICE_ANCHOR_CHANGE = 591403,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_VOICE_ANCHOR_GET_MIKE", Value=591404)]
		CS_LOGIC_CMD_VOICE_ANCHOR_GET_MIKE = 591404,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_VOICE_ANCHOR_PUT_MIKE", Value=591405)]
		CS_LOGIC_CMD_VOICE_ANCHOR_PUT_MIKE = 591405,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_VOICE_SHOW_COMMANDER_LIST", Value=591406)]
		CS_LOGIC_CMD_VOICE_SHOW_COMMANDER_LIST = 591406,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_VOICE_REQUEST_TO_SPEAK", Value=591407)]
		CS_LOGIC_CMD_VOICE_REQUEST_TO_SPEAK = 591407,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_VOICE_END_SPEAK", Value=591408)]
		CS_LOGIC_CMD_VOICE_END_SPEAK = 591408,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_VOICE_ENTER_CHANNEL", Value=591409)]
		CS_LOGIC_CMD_VOICE_ENTER_CHANNEL = 591409,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_VOICE_CALL_ROLE", Value=591410)]
		CS_LOGIC_CMD_VOICE_CALL_ROLE = 591410,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_VOICE_SWITCH_SPEAK_MODE", Value=591411)]
		CS_LOGIC_CMD_VOICE_SWITCH_SPEAK_MODE = 591411,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_VOICE_COMMANDER_POSITION_CHANGE", Value=591412)]
		CS_LOGIC_CMD_VOICE_COMMANDER_POSITION_CHANGE = 591412,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_VOICE_CALL_ROLE_CD", Value=591413)]
		CS_LOGIC_CMD_VOICE_CALL_ROLE_CD = 591413,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_VOICE_REQUEST_TO_SPEAK", Value=591414)]
		SC_LOGIC_CMD_VOICE_REQUEST_TO_SPEAK = 591414,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_VOICE_SWITCH_SPEAK_MODE", Value=591415)]
		SC_LOGIC_CMD_VOICE_SWITCH_SPEAK_MODE = 591415,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_VOICE_END_SPEAK", Value=591416)]
		SC_LOGIC_CMD_VOICE_END_SPEAK = 591416,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_VOICE_CALL_ROLE", Value=591417)]
		SC_LOGIC_CMD_VOICE_CALL_ROLE = 591417,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_VOICE_NOTICE_COMMANDER_POS_CHANGE", Value=591418)]
		SC_LOGIC_CMD_VOICE_NOTICE_COMMANDER_POS_CHANGE = 591418,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_VOICE_UPLOAD", Value=591419)]
		CS_LOGIC_CMD_VOICE_UPLOAD = 591419,
		
		/// <summary>
		/// The 900000 block, 900001 through 900015, fifteen contiguous members. MOUNT and MEQUIP
		/// names are interleaved in value rather than kept in separate runs.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_MOUNT_GET_PUSH", Value=900001)]
		SC_LOGIC_CMD_MOUNT_GET_PUSH = 900001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_MEQUIP_GET_PUSH", Value=900002)]
		SC_LOGIC_CMD_MEQUIP_GET_PUSH = 900002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_MOUNT_INFO", Value=900003)]
		CS_LOGIC_CMD_MOUNT_INFO = 900003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_MEQUIP_INFO", Value=900004)]
		CS_LOGIC_CMD_MEQUIP_INFO = 900004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_MOUNT_UP_DOWN", Value=900005)]
		CS_LOGIC_CMD_MOUNT_UP_DOWN = 900005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_MEQUIP_UP_DOWN", Value=900006)]
		CS_LOGIC_CMD_MEQUIP_UP_DOWN = 900006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_MEQUIP_AWAKE_UPGRADE", Value=900007)]
		CS_LOGIC_CMD_MEQUIP_AWAKE_UPGRADE = 900007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_MEQUIP_QUENCHING", Value=900008)]
		CS_LOGIC_CMD_MEQUIP_QUENCHING = 900008,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_MEQUIP_QUENCHING_AFTER", Value=900009)]
		CS_LOGIC_CMD_MEQUIP_QUENCHING_AFTER = 900009,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_MEQUIP_CHANGE", Value=900010)]
		SC_LOGIC_CMD_MEQUIP_CHANGE = 900010,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_MOUNT_CHANGE", Value=900011)]
		SC_LOGIC_CMD_MOUNT_CHANGE = 900011,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_MEQUIP_GET_INFO", Value=900012)]
		CS_LOGIC_CMD_MEQUIP_GET_INFO = 900012,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_MEQUIP_NEWSELL", Value=900013)]
		CS_LOGIC_CMD_MEQUIP_NEWSELL = 900013,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_MEQUIP_PROMOTION", Value=900014)]
		CS_LOGIC_CMD_MEQUIP_PROMOTION = 900014,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_MEQUIP_RESLOVE", Value=900015)]
		CS_LOGIC_CMD_MEQUIP_RESLOVE = 900015,
		
		/// <summary>
		/// Block 910000 through 910003, starting on the round ten-thousand.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_APPRAISAL", Value=910000)]
		CS_LOGIC_CMD_APPRAISAL = 910000,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DIGTREASURE", Value=910001)]
		CS_LOGIC_CMD_DIGTREASURE = 910001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GET_TREASURE_MAP_INFO", Value=910002)]
		CS_LOGIC_CMD_GET_TREASURE_MAP_INFO = 910002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_TREASUREMAP_NOTICE_GOODS_RSP", Value=910003)]
		SC_LOGIC_CMD_TREASUREMAP_NOTICE_GOODS_RSP = 910003,
		
		/// <summary>
		/// The lowest values in the enum, 3000 and 3001, are declared after the largest blocks.
		/// Their varints take two bytes. 3000 = 23 × 128 + 56 gives 0xB8 0x17, and 3001 gives 0xB9
		/// 0x17.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_TW_CLOSE_FIRST_GIFT_ICON", Value=3000)]
		SC_LOGIC_CMD_TW_CLOSE_FIRST_GIFT_ICON = 3000,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TASK_PRAISE", Value=3001)]
		CS_LOGIC_CMD_TASK_PRAISE = 3001,
		
		/// <summary>
		/// Run 910100 through 910102, one hundred above the 910000 run, with an SC_, a CS_ and an
		/// SC_ name in that order.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_QUESTIONNAIRE_URL_NOTIFY", Value=910100)]
		SC_LOGIC_CMD_QUESTIONNAIRE_URL_NOTIFY = 910100,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_QUESTIONNAIRE_GET_URL_INFO", Value=910101)]
		CS_LOGIC_CMD_QUESTIONNAIRE_GET_URL_INFO = 910101,
		
		/// <summary>
		/// Final member, written without a trailing comma. A member appended after it needs a comma
		/// added here first, and a fresh value checked against every initializer above.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_QUESTIONNAIRE_GET_URL_INFO", Value=910102)]
		SC_LOGIC_CMD_QUESTIONNAIRE_GET_URL_INFO = 910102
	}
	
}
