/*
 * Declares three protobuf-net enums for the login namespace: command codes, numeric identifiers
 * for the channel an account comes from, and the client's operating-system class. Each member has
 * a ProtoEnum attribute whose Value equals its C# value, so the integer itself is written on the
 * wire and the Name string is what a generated schema shows. The types share no state and call
 * nothing. They only fix a mapping between numbers and names that both ends of a connection must
 * agree on.
 */
using ProtoBuf;

namespace login
{
/// <summary>
/// Command codes run from 1 to 12 with no gaps. The lorlano namespace declares its own CS_CMD with
/// the same contract name and overlapping values, so the value 2 reads as CS_LOGIN_CMD_VERIFY here
/// but as CS_PLAYER_CMD_GET there. The decoder must already know which namespace's enum applies.
/// </summary>
[global::ProtoBuf.ProtoContract(Name=@"CS_CMD")]
public enum CS_CMD
{
    /// <summary>
    /// No member is 0, so default(CS_CMD) is an unnamed value, and a switch over the named members
    /// matches no case for it.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIN_CMD_GET_RAND", Value=1)]
    CS_LOGIN_CMD_GET_RAND = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIN_CMD_VERIFY", Value=2)]
    CS_LOGIN_CMD_VERIFY = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIN_CMD_GUEST", Value=3)]
    CS_LOGIN_CMD_GUEST = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIN_CMD_REGIST", Value=4)]
    CS_LOGIN_CMD_REGIST = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIN_CMD_CHGPWD", Value=5)]
    CS_LOGIN_CMD_CHGPWD = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIN_CMD_PLATFORM_LOGIN", Value=6)]
    CS_LOGIN_CMD_PLATFORM_LOGIN = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIN_CMD_GET_USER", Value=7)]
    CS_LOGIN_CMD_GET_USER = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIN_CMD_SET_USER", Value=8)]
    CS_LOGIN_CMD_SET_USER = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIN_CMD_GET_MAC_VALUE", Value=9)]
    CS_LOGIN_CMD_GET_MAC_VALUE = 9,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIN_CMD_SET_MAC_VALUE", Value=10)]
    CS_LOGIN_CMD_SET_MAC_VALUE = 10,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIN_CMD_PLATFORM_BIND", Value=11)]
    CS_LOGIN_CMD_PLATFORM_BIND = 11,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIN_CMD_PLATFORM_UNBIND", Value=12)]
    CS_LOGIN_CMD_PLATFORM_UNBIND = 12
}

	
/// <summary>
/// Identifiers start at 10002 and are not contiguous: 10040, 10050 to 10052, and 10064 to 10065
/// have no member. Later blocks start at 11001 and 12001, with a single member at 12100. Because
/// the Value is what travels, renumbering a member turns any stored or in-flight number into a
/// different channel for a reader built with the old numbers.
/// </summary>
[global::ProtoBuf.ProtoContract(Name=@"platformID")]
public enum platformID
{
			
    [global::ProtoBuf.ProtoEnum(Name=@"yyb", Value=10002)]
    yyb = 10002,
			
    [global::ProtoBuf.ProtoEnum(Name=@"tiantuo", Value=10003)]
    tiantuo = 10003,
            
    [global::ProtoBuf.ProtoEnum(Name=@"lengjing", Value=10004)]
    lengjing = 10004,
			
    [global::ProtoBuf.ProtoEnum(Name=@"uc", Value=10005)]
    uc = 10005,
            
    [global::ProtoBuf.ProtoEnum(Name=@"oppo", Value=10006)]
    oppo = 10006,
			
    [global::ProtoBuf.ProtoEnum(Name=@"baidu", Value=10007)]
    baidu = 10007,
            
    [global::ProtoBuf.ProtoEnum(Name=@"iapppay", Value=10008)]
    iapppay = 10008,
            
    [global::ProtoBuf.ProtoEnum(Name=@"xiaomi", Value=10009)]
    xiaomi = 10009,
    [global::ProtoBuf.ProtoEnum(Name=@"vivo", Value=10010)]
    vivo = 10010,
    [global::ProtoBuf.ProtoEnum(Name=@"lianxiang", Value=10011)]
    lianxiang = 10011,
    [global::ProtoBuf.ProtoEnum(Name=@"huawei", Value=10012)]
    huawei = 10012,
    [global::ProtoBuf.ProtoEnum(Name=@"sougou", Value=10013)]
    sougou = 10013,
    [global::ProtoBuf.ProtoEnum(Name=@"qihoo", Value=10014)]
    qihoo = 10014,
    [global::ProtoBuf.ProtoEnum(Name=@"jinli", Value=10015)]
    jinli = 10015,
    [global::ProtoBuf.ProtoEnum(Name=@"muzhiwan", Value=10016)]
    muzhiwan = 10016,
    [global::ProtoBuf.ProtoEnum(Name=@"yingyonghui", Value=10017)]
    yingyonghui = 10017,
    [global::ProtoBuf.ProtoEnum(Name=@"pps", Value=10018)]
    pps = 10018,
    [global::ProtoBuf.ProtoEnum(Name=@"htc", Value=10019)]
    htc = 10019,
    [global::ProtoBuf.ProtoEnum(Name=@"kugou", Value=10020)]
    kugou = 10020,
    [global::ProtoBuf.ProtoEnum(Name=@"kupai", Value=10021)]
    kupai = 10021,
    [global::ProtoBuf.ProtoEnum(Name=@"p4399", Value=10022)]
    p4399 = 10022,
    [global::ProtoBuf.ProtoEnum(Name=@"yybWS", Value=10023)]
    yybWS = 10023,
    [global::ProtoBuf.ProtoEnum(Name=@"youku", Value=10024)]
    youku = 10024,
    [global::ProtoBuf.ProtoEnum(Name=@"wandoujia", Value=10025)]
    wandoujia = 10025,
    [global::ProtoBuf.ProtoEnum(Name=@"anzhi", Value=10026)]
    anzhi = 10026,
    [global::ProtoBuf.ProtoEnum(Name=@"meizu", Value=10027)]
    meizu = 10027,
    [global::ProtoBuf.ProtoEnum(Name=@"bfyy", Value=10028)]
    bfyy = 10028,
    [global::ProtoBuf.ProtoEnum(Name=@"xinlang", Value=10029)]
    xinlang = 10029,
    [global::ProtoBuf.ProtoEnum(Name=@"pptv", Value=10030)]
    pptv = 10030,
    [global::ProtoBuf.ProtoEnum(Name=@"dianxin", Value=10031)]
    dianxin = 10031,
            
    [global::ProtoBuf.ProtoEnum(Name=@"dangle", Value=10032)]
    dangle = 10032,
            
    [global::ProtoBuf.ProtoEnum(Name=@"kuwo", Value=10033)]
    kuwo = 10033,
            
    [global::ProtoBuf.ProtoEnum(Name=@"zysc", Value=10034)]
    zysc = 10034,
            
    [global::ProtoBuf.ProtoEnum(Name=@"bynk", Value=10035)]
    bynk = 10035,
            
    [global::ProtoBuf.ProtoEnum(Name=@"kaopu", Value=10036)]
    kaopu = 10036,
            
    [global::ProtoBuf.ProtoEnum(Name=@"ioshd", Value=10037)]
    ioshd = 10037,
            
    [global::ProtoBuf.ProtoEnum(Name=@"sqwan", Value=10038)]
    sqwan = 10038,
            
    [global::ProtoBuf.ProtoEnum(Name=@"kpzs", Value=10039)]
    kpzs = 10039,
            
    /// <summary>
    /// leshi_tv at 10041 and leshi at 10055 are separate members, so a shared prefix in the
    /// identifier does not mean a shared number.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"leshi_tv", Value=10041)]
    leshi_tv = 10041,
            
    [global::ProtoBuf.ProtoEnum(Name=@"cczs", Value=10042)]
    cczs = 10042,
            
    [global::ProtoBuf.ProtoEnum(Name=@"yy", Value=10043)]
    yy = 10043,
            
    [global::ProtoBuf.ProtoEnum(Name=@"lesc", Value=10044)]
    lesc = 10044,
            
    [global::ProtoBuf.ProtoEnum(Name=@"byz", Value=10045)]
    byz = 10045,
            
    [global::ProtoBuf.ProtoEnum(Name=@"byzhan", Value=10046)]
    byzhan = 10046,
            
    [global::ProtoBuf.ProtoEnum(Name=@"dfzr", Value=10047)]
    dfzr = 10047,
            
    [global::ProtoBuf.ProtoEnum(Name=@"banyws", Value=10048)]
    banyws = 10048,
            
    [global::ProtoBuf.ProtoEnum(Name=@"bayws", Value=10049)]
    bayws = 10049,

    [global::ProtoBuf.ProtoEnum(Name=@"xingqu", Value=10053)]
    xingqu = 10053,

   [global::ProtoBuf.ProtoEnum(Name=@"jrtt", Value=10054)]
    jrtt = 10054,
   
   [global::ProtoBuf.ProtoEnum(Name=@"leshi", Value=10055)]
    leshi = 10055,

    [global::ProtoBuf.ProtoEnum(Name=@"kaopu_pc", Value=10056)]
    kaopu_pc = 10056,

    /// <summary>
    /// tiantuo_ddz_iOS and tiantuo_dsznbk_iOS are distinct from tiantuo at 10003. Code that groups
    /// channels by identifier prefix has to list these numbers itself, because nothing in the enum
    /// links them.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"tiantuo_ddz_iOS", Value=10057)]
    tiantuo_ddz_iOS = 10057,

    [global::ProtoBuf.ProtoEnum(Name=@"tiantuo_dsznbk_iOS", Value=10058)]
    tiantuo_dsznbk_iOS = 10058,
    
    [global::ProtoBuf.ProtoEnum(Name=@"quicksdk", Value=10059)]
    quicksdk = 10059,

    [global::ProtoBuf.ProtoEnum(Name=@"papa91", Value=10060)]
    papa91 = 10060,

    [global::ProtoBuf.ProtoEnum(Name=@"guopan", Value=10061)]
    guopan = 10061,

    [global::ProtoBuf.ProtoEnum(Name=@"shoumeng", Value=10062)]
    shoumeng = 10062,

    [global::ProtoBuf.ProtoEnum(Name=@"yiwan", Value=10063)]
    yiwan = 10063,

    [global::ProtoBuf.ProtoEnum(Name=@"jugame", Value=10066)]
    jugame = 10066,

    /// <summary>
    /// The yqyx members begin a separate block at 11001. A range test such as 10002 to 10066
    /// therefore excludes them and every member after them.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"yqyx", Value=11001)]
    yqyx = 11001,

    [global::ProtoBuf.ProtoEnum(Name=@"yqyx_third", Value=11002)]
    yqyx_third = 11002,

    [global::ProtoBuf.ProtoEnum(Name=@"yqyx_hdmac", Value=11003)]
    yqyx_hdmac = 11003,

    /// <summary>
    /// yn_android and yn_ios carry the operating system in the channel identifier itself. Nothing
    /// here ties them to the android or ios values of PLATFORM_TYPE.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"yn_android", Value=12001)]
    yn_android = 12001,

    [global::ProtoBuf.ProtoEnum(Name=@"yn_ios", Value=12002)]
    yn_ios = 12002,

    [global::ProtoBuf.ProtoEnum(Name=@"hg_tiger", Value=12100)]
    hg_tiger = 12100
}
	

/// <summary>
/// Operating-system class of the client, from 1 to 4. As in the other enums in this file, 0 is not
/// a member, and debug at 4 is encoded on the wire like any other value.
/// </summary>
[global::ProtoBuf.ProtoContract(Name=@"PLATFORM_TYPE")]
public enum PLATFORM_TYPE
{
			
    [global::ProtoBuf.ProtoEnum(Name=@"ios", Value=1)]
    ios = 1,
			
    [global::ProtoBuf.ProtoEnum(Name=@"android", Value=2)]
    android = 2,
			
    [global::ProtoBuf.ProtoEnum(Name=@"pc", Value=3)]
    pc = 3,
			
    [global::ProtoBuf.ProtoEnum(Name=@"debug", Value=4)]
    debug = 4
}

}
