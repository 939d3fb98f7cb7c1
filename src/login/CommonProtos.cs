/*
 * Defines protobuf-net message contracts for a login exchange. The main one is a platform login
 * request that carries a required id, required client-version data, optional device data and
 * optional per-channel credential sub-messages. Two smaller messages set and read a stored user by
 * mac. Each class maps public properties onto numbered wire fields through ProtoMember attributes,
 * and protobuf-net reads and writes those fields by tag number, not by property name or
 * declaration order. CSPlatformLoginReq nests device_info at tag 7, CSPlatformLoginEx at required
 * tag 101 and googleoversea_login at tag 201. Every class implements IExtensible, so fields with
 * tags it does not declare are kept on read and written back out on the next serialize.
 */
namespace login
  {
    /// <summary>
    /// Three required fields under tags 1 to 3, carried inside CSPlatformLoginReq at tag 201.
    /// Because IsRequired is true, protobuf-net writes each field even when it holds its default,
    /// so a login_type of 0 still appears on the wire instead of being dropped.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"googleoversea_login")]  
  public class googleoversea_login : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Backing store for tag 1; an int field starts at 0 until a caller sets it or a read fills it.
    /// </summary>
    private int _login_type;
    /// <summary>
    /// TwosComplement encodes the int as a plain varint. A small positive value such as 5 takes one
    /// byte (0x05), but a negative value such as -1 is sign-extended and takes ten bytes. Switching
    /// to ZigZag would change the bytes, so both ends must agree. Tag 1 is the wire identity:
    /// renaming the property keeps the format, but renumbering does not.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"login_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]  
    public int login_type
    {
      get { return _login_type; }
      set { _login_type = value; }
    }
    /// <summary>
    /// Tag 2 string; with DataFormat.Default a string goes out as a length-delimited UTF-8 field.
    /// </summary>
    private string _openid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]  
    public string openid
    {
      get { return _openid; }
      set { _openid = value; }
    }
    /// <summary>
    /// Declared as a string, not a number or bool, so whatever text the caller sets is sent
    /// unchanged under tag 3.
    /// </summary>
    private string _sign_up;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sign_up", DataFormat = global::ProtoBuf.DataFormat.Default)]  
    public string sign_up
    {
      get { return _sign_up; }
      set { _sign_up = value; }
    }
    /// <summary>
    /// Holds any fields read from the wire whose tags this class does not declare. It stays null
    /// until protobuf-net asks for it with createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible member that protobuf-net calls during reads and writes.
    /// Extensible.GetExtensionObject creates the store in extensionObject only when createIfMissing
    /// is true; otherwise it returns the current value, which may still be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
/// <summary>
/// Two required fields under tags 1 and 2. CSPlatformLoginReq holds it as the optional d_info at
/// tag 7, so a request may carry device data or leave it out completely.
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"device_info")]  
  public class device_info : global::ProtoBuf.IExtensible
  {    
    /// <summary>
    /// Kept as an unparsed string; nothing in this class checks its content or format.
    /// </summary>
    private string _mac;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mac", DataFormat = global::ProtoBuf.DataFormat.Default)]  
    public string mac
    {
      get { return _mac; }
      set { _mac = value; }
    }
    /// <summary>
    /// Required int at tag 2, using the same TwosComplement varint rules as login_type above.
    /// Negative values cost ten bytes on the wire.
    /// </summary>
    private int _zid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]  
    public int zid
    {
      get { return _zid; }
      set { _zid = value; }
    }
    /// <summary>
    /// Unknown-field store for this message, one per instance, created lazily through the method
    /// below.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
/// <summary>
/// Two required strings describing the client. This is the only nested message that
/// CSPlatformLoginReq marks required, at tag 101.
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPlatformLoginEx")]  
  public class CSPlatformLoginEx : global::ProtoBuf.IExtensible
  {    
    /// <summary>
    /// Free text under tag 1; it is written exactly as set, with no version parsing here.
    /// </summary>
    private string _os_version;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"os_version", DataFormat = global::ProtoBuf.DataFormat.Default)]  
    public string os_version
    {
      get { return _os_version; }
      set { _os_version = value; }
    }
    /// <summary>
    /// Free text under tag 2, paired with os_version; both are required, so protobuf-net writes
    /// both whenever this message is serialized.
    /// </summary>
    private string _phone_version;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"phone_version", DataFormat = global::ProtoBuf.DataFormat.Default)]  
    public string phone_version
    {
      get { return _phone_version; }
      set { _phone_version = value; }
    }
    /// <summary>
    /// Unknown-field store, used as in the other messages.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
/// <summary>
/// The login request. Only p_id (tag 1) and ex (tag 101) are required. Every other member is an
/// optional sub-message that is null by default, so protobuf-net writes nothing for the ones left
/// null. After a read, a property stays null unless its tag was present in the input, so consumers
/// must check for null before use. The class itself does not limit how many sub-messages are set at
/// once.
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPlatformLoginReq")]  
  public class CSPlatformLoginReq : global::ProtoBuf.IExtensible
  {    
    /// <summary>
    /// Required int at tag 1, varint-encoded with TwosComplement, so it is always written, even
    /// when it is 0.
    /// </summary>
    private int _p_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"p_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]  
    public int p_id
    {
      get { return _p_id; }
      set { _p_id = value; }
    }
    /// <summary>
    /// IsRequired false together with DefaultValue(null) makes null mean "absent": no field is
    /// written, and a reader leaves the property null when tag 2 is missing.
    /// </summary>
    private yyb_login_sq _sq = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sq", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public yyb_login_sq sq
    {
      get { return _sq; }
      set { _sq = value; }
    }
    private yyb_login_wx _wx = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"wx", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public yyb_login_wx wx
    {
      get { return _wx; }
      set { _wx = value; }
    }
    private lengjing_login _lengjing = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lengjing", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public lengjing_login lengjing
    {
      get { return _lengjing; }
      set { _lengjing = value; }
    }
    /// <summary>
    /// The tiantuo_login type is shared by three tags: tiantuo at 5, iapppay at 9 and ioshd at 34.
    /// The payload shape is the same, so the receiver can tell them apart only by tag. Putting a
    /// value in the wrong one of these properties sends it under a different field number.
    /// </summary>
    private tiantuo_login _tiantuo = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"tiantuo", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public tiantuo_login tiantuo
    {
      get { return _tiantuo; }
      set { _tiantuo = value; }
    }
    private uc_login _uc = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"uc", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public uc_login uc
    {
      get { return _uc; }
      set { _uc = value; }
    }
    /// <summary>
    /// Tag 7 sits among the credential fields but carries device_info rather than credentials, so
    /// it can be set alongside any of them.
    /// </summary>
    private device_info _d_info = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"d_info", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public device_info d_info
    {
      get { return _d_info; }
      set { _d_info = value; }
    }
    private baidu_login _baidu = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"baidu", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public baidu_login baidu
    {
      get { return _baidu; }
      set { _baidu = value; }
    }
    /// <summary>
    /// Tag 9 reuses the tiantuo_login shape from tag 5; only the field number separates the two.
    /// </summary>
    private tiantuo_login _iapppay = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"iapppay", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public tiantuo_login iapppay
    {
      get { return _iapppay; }
      set { _iapppay = value; }
    }
    private oppo_login _oppo = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"oppo", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public oppo_login oppo
    {
      get { return _oppo; }
      set { _oppo = value; }
    }
    private xiaomi_login _xiaomi = null;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"xiaomi", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public xiaomi_login xiaomi
    {
      get { return _xiaomi; }
      set { _xiaomi = value; }
    }
    private vivo_login _vivo = null;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"vivo", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public vivo_login vivo
    {
      get { return _vivo; }
      set { _vivo = value; }
    }
    private lianxiang_login _lianxiang = null;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"lianxiang", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public lianxiang_login lianxiang
    {
      get { return _lianxiang; }
      set { _lianxiang = value; }
    }
    private huawei_login _huawei = null;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"huawei", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public huawei_login huawei
    {
      get { return _huawei; }
      set { _huawei = value; }
    }
    private sougou_login _sougou = null;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"sougou", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public sougou_login sougou
    {
      get { return _sougou; }
      set { _sougou = value; }
    }
    private qihoo_login _qihoo = null;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"qihoo", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public qihoo_login qihoo
    {
      get { return _qihoo; }
      set { _qihoo = value; }
    }
    private jinli_login _jinli = null;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"jinli", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public jinli_login jinli
    {
      get { return _jinli; }
      set { _jinli = value; }
    }
    private muzhiwan_login _muzhiwan = null;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"muzhiwan", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public muzhiwan_login muzhiwan
    {
      get { return _muzhiwan; }
      set { _muzhiwan = value; }
    }
    private yingyonghui_login _yingyonghui = null;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"yingyonghui", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public yingyonghui_login yingyonghui
    {
      get { return _yingyonghui; }
      set { _yingyonghui = value; }
    }
    private pps_login _pps = null;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"pps", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public pps_login pps
    {
      get { return _pps; }
      set { _pps = value; }
    }
    private htc_login _htc = null;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"htc", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public htc_login htc
    {
      get { return _htc; }
      set { _htc = value; }
    }
    private kugou_login _kugou = null;
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"kugou", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public kugou_login kugou
    {
      get { return _kugou; }
      set { _kugou = value; }
    }
    private kupai_login _kupai = null;
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"kupai", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public kupai_login kupai
    {
      get { return _kupai; }
      set { _kupai = value; }
    }
    private p4399_login _p4399 = null;
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"p4399", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public p4399_login p4399
    {
      get { return _p4399; }
      set { _p4399 = value; }
    }
    private youku_login _youku = null;
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"youku", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public youku_login youku
    {
      get { return _youku; }
      set { _youku = value; }
    }
    private wandoujia_login _wandoujia = null;
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"wandoujia", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public wandoujia_login wandoujia
    {
      get { return _wandoujia; }
      set { _wandoujia = value; }
    }
    private anzhi_login _anzhi = null;
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"anzhi", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public anzhi_login anzhi
    {
      get { return _anzhi; }
      set { _anzhi = value; }
    }
    private meizu_login _meizu = null;
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"meizu", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public meizu_login meizu
    {
      get { return _meizu; }
      set { _meizu = value; }
    }
    private xinlang_login _xinlang = null;
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"xinlang", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public xinlang_login xinlang
    {
      get { return _xinlang; }
      set { _xinlang = value; }
    }
    private pptv_login _pptv = null;
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"pptv", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public pptv_login pptv
    {
      get { return _pptv; }
      set { _pptv = value; }
    }
    private dianxin_login _dianxin = null;
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"dianxin", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public dianxin_login dianxin
    {
      get { return _dianxin; }
      set { _dianxin = value; }
    }
    private dangle_login _dangle = null;
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"dangle", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public dangle_login dangle
    {
      get { return _dangle; }
      set { _dangle = value; }
    }
    private kaopu_login _kaopu = null;
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"kaopu", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public kaopu_login kaopu
    {
      get { return _kaopu; }
      set { _kaopu = value; }
    }
    /// <summary>
    /// Tag 34 is the third user of tiantuo_login, after tags 5 and 9.
    /// </summary>
    private tiantuo_login _ioshd = null;
    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"ioshd", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public tiantuo_login ioshd
    {
      get { return _ioshd; }
      set { _ioshd = value; }
    }
    /// <summary>
    /// The numbering jumps from 34 to 36. No property in this class declares tag 35, so a field 35
    /// arriving on the wire is not mapped to a property and ends up in the extension store.
    /// </summary>
    private yn_login _yn = null;
    [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"yn", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public yn_login yn
    {
      get { return _yn; }
      set { _yn = value; }
    }
    private tiger_login _tiger = null;
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"tiger", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public tiger_login tiger
    {
      get { return _tiger; }
      set { _tiger = value; }
    }
    private lesc_login _lesc = null;
    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"lesc", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public lesc_login lesc
    {
      get { return _lesc; }
      set { _lesc = value; }
    }
    private liulian_login _liulian = null;
    [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"liulian", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public liulian_login liulian
    {
      get { return _liulian; }
      set { _liulian = value; }
    }
    private xingqu_login _xingqu = null;
    [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"xingqu", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public xingqu_login xingqu
    {
      get { return _xingqu; }
      set { _xingqu = value; }
    }
    private jrtt_login _jrtt = null;
    [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"jrtt", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public jrtt_login jrtt
    {
      get { return _jrtt; }
      set { _jrtt = value; }
    }
    private leshi_login _leshi = null;
    [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"leshi", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public leshi_login leshi
    {
      get { return _leshi; }
      set { _leshi = value; }
    }
    private kaopu_pc_login _kaopu_pc = null;
    [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"kaopu_pc", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public kaopu_pc_login kaopu_pc
    {
      get { return _kaopu_pc; }
      set { _kaopu_pc = value; }
    }
    private quicksdk_login _quicksdk = null;
    [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"quicksdk", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public quicksdk_login quicksdk
    {
      get { return _quicksdk; }
      set { _quicksdk = value; }
    }
    private papa91_login _papa91 = null;
    [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name=@"papa91", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public papa91_login papa91
    {
      get { return _papa91; }
      set { _papa91 = value; }
    }
    private guopan_login _guopan = null;
    [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"guopan", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public guopan_login guopan
    {
      get { return _guopan; }
      set { _guopan = value; }
    }
    private shoumeng_login _shoumeng = null;
    [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name=@"shoumeng", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public shoumeng_login shoumeng
    {
      get { return _shoumeng; }
      set { _shoumeng = value; }
    }
    private yiwan_login _yiwan = null;
    [global::ProtoBuf.ProtoMember(48, IsRequired = false, Name=@"yiwan", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public yiwan_login yiwan
    {
      get { return _yiwan; }
      set { _yiwan = value; }
    }
    private torrarex_login _torrarex = null;
    [global::ProtoBuf.ProtoMember(49, IsRequired = false, Name=@"torrarex", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public torrarex_login torrarex
    {
      get { return _torrarex; }
      set { _torrarex = value; }
    }
    private jugame_login _jugame = null;
    [global::ProtoBuf.ProtoMember(50, IsRequired = false, Name=@"jugame", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public jugame_login jugame
    {
      get { return _jugame; }
      set { _jugame = value; }
    }
    private mahuagame_login _mahuagame = null;
    [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"mahuagame", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public mahuagame_login mahuagame
    {
      get { return _mahuagame; }
      set { _mahuagame = value; }
    }
    private sy57k_login _sy57k = null;
    [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name=@"sy57k", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public sy57k_login sy57k
    {
      get { return _sy57k; }
      set { _sy57k = value; }
    }
    private sy07073_login _sy07073 = null;
    [global::ProtoBuf.ProtoMember(53, IsRequired = false, Name=@"sy07073", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public sy07073_login sy07073
    {
      get { return _sy07073; }
      set { _sy07073 = value; }
    }
    private nubia_login _nubia = null;
    [global::ProtoBuf.ProtoMember(54, IsRequired = false, Name=@"nubia", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public nubia_login nubia
    {
      get { return _nubia; }
      set { _nubia = value; }
    }
    private samsung_login _samsung = null;
    [global::ProtoBuf.ProtoMember(55, IsRequired = false, Name=@"samsung", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public samsung_login samsung
    {
      get { return _samsung; }
      set { _samsung = value; }
    }
    private rhtorrarex_login _rhtorrarex = null;
    [global::ProtoBuf.ProtoMember(56, IsRequired = false, Name=@"rhtorrarex", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public rhtorrarex_login rhtorrarex
    {
      get { return _rhtorrarex; }
      set { _rhtorrarex = value; }
    }
    private yeshen_login _yeshen = null;
    [global::ProtoBuf.ProtoMember(57, IsRequired = false, Name=@"yeshen", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public yeshen_login yeshen
    {
      get { return _yeshen; }
      set { _yeshen = value; }
    }
    private iostorrarex_login _iostorrarex = null;
    [global::ProtoBuf.ProtoMember(58, IsRequired = false, Name=@"iostorrarex", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public iostorrarex_login iostorrarex
    {
      get { return _iostorrarex; }
      set { _iostorrarex = value; }
    }
    private jalranix_login _jalranix = null;
    [global::ProtoBuf.ProtoMember(59, IsRequired = false, Name=@"jalranix", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public jalranix_login jalranix
    {
      get { return _jalranix; }
      set { _jalranix = value; }
    }
    /// <summary>
    /// Declared here with tag 65, ahead of tags 64 and 66 and before 60 to 63 further down.
    /// Declaration order has no effect on the encoding; protobuf-net identifies and writes fields
    /// by tag, so moving these properties changes nothing on the wire, but changing a number does.
    /// </summary>
    private ios7k7k_login _ios7k7k = null;
    [global::ProtoBuf.ProtoMember(65, IsRequired = false, Name=@"ios7k7k", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public ios7k7k_login ios7k7k
    {
      get { return _ios7k7k; }
      set { _ios7k7k = value; }
    }
    /// <summary>
    /// Tag 64, declared after 65, follows the same rule: only the number given to ProtoMember
    /// matters.
    /// </summary>
    private peltevo_xiyoubaiye_login _peltevo_xiyoubaiye = null;
    [global::ProtoBuf.ProtoMember(64, IsRequired = false, Name=@"peltevo_xiyoubaiye", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public peltevo_xiyoubaiye_login peltevo_xiyoubaiye
    {
      get { return _peltevo_xiyoubaiye; }
      set { _peltevo_xiyoubaiye = value; }
    }
    private peltevo_dongshengzhangsheng_login _peltevo_dongshengzhangsheng = null;
    [global::ProtoBuf.ProtoMember(66, IsRequired = false, Name=@"peltevo_dongshengzhangsheng", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public peltevo_dongshengzhangsheng_login peltevo_dongshengzhangsheng
    {
      get { return _peltevo_dongshengzhangsheng; }
      set { _peltevo_dongshengzhangsheng = value; }
    }
    /// <summary>
    /// Tag 60 follows tag 66 in the source; the 60 to 66 block is numbered independently of its
    /// order in the file.
    /// </summary>
    private yqyx_ios_login _yqyx_ios = null;
    [global::ProtoBuf.ProtoMember(60, IsRequired = false, Name=@"yqyx_ios", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public yqyx_ios_login yqyx_ios
    {
      get { return _yqyx_ios; }
      set { _yqyx_ios = value; }
    }
    private yqyx_android_login _yqyx_android = null;
    [global::ProtoBuf.ProtoMember(61, IsRequired = false, Name=@"yqyx_android", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public yqyx_android_login yqyx_android
    {
      get { return _yqyx_android; }
      set { _yqyx_android = value; }
    }
    /// <summary>
    /// Tags 61, 62 and 63 (yqyx_android, yqyx_third and yqyx_hkmac) all use yqyx_android_login. As
    /// with tiantuo_login, three fields share one shape and are told apart only by tag.
    /// </summary>
    private yqyx_android_login _yqyx_third = null;
    [global::ProtoBuf.ProtoMember(62, IsRequired = false, Name=@"yqyx_third", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public yqyx_android_login yqyx_third
    {
      get { return _yqyx_third; }
      set { _yqyx_third = value; }
    }
    private yqyx_android_login _yqyx_hkmac = null;
    [global::ProtoBuf.ProtoMember(63, IsRequired = false, Name=@"yqyx_hkmac", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public yqyx_android_login yqyx_hkmac
    {
      get { return _yqyx_hkmac; }
      set { _yqyx_hkmac = value; }
    }
    /// <summary>
    /// Required at tag 101, with no DefaultValue attribute, unlike the optional members. Between 66
    /// and 101, and between 101 and 200, no tags are declared, so any field in those ranges read
    /// from the wire goes to the extension store.
    /// </summary>
    private CSPlatformLoginEx _ex;
    [global::ProtoBuf.ProtoMember(101, IsRequired = true, Name=@"ex", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSPlatformLoginEx ex
    {
      get { return _ex; }
      set { _ex = value; }
    }
    /// <summary>
    /// Tags 200 to 202 form a separate block after ex. The members here are optional and null by
    /// default, like the credential fields above.
    /// </summary>
    private iosoversea_login _iosoversea = null;
    [global::ProtoBuf.ProtoMember(200, IsRequired = false, Name=@"iosoversea", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public iosoversea_login iosoversea
    {
      get { return _iosoversea; }
      set { _iosoversea = value; }
    }
    /// <summary>
    /// Tag 201 holds the googleoversea_login message defined at the top of this namespace. Its
    /// three required fields are written whenever this property is non-null.
    /// </summary>
    private googleoversea_login _googleoversea = null;
    [global::ProtoBuf.ProtoMember(201, IsRequired = false, Name=@"googleoversea", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public googleoversea_login googleoversea
    {
      get { return _googleoversea; }
      set { _googleoversea = value; }
    }
    /// <summary>
    /// Tag 202 is the highest declared tag in this class.
    /// </summary>
    private ralvilor_login _ralvilor = null;
    [global::ProtoBuf.ProtoMember(202, IsRequired = false, Name=@"ralvilor", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public ralvilor_login ralvilor
    {
      get { return _ralvilor; }
      set { _ralvilor = value; }
    }
    /// <summary>
    /// Extension store for the request. When such tags appear in the input, it catches tag 35, tags
    /// 67 to 100, tags 102 to 199 and anything above 202, and protobuf-net writes them back out on
    /// reserialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
/// <summary>
/// Three required strings under tags 1 to 3: mac, username and pwd. Each is a length-delimited
/// string written exactly as set, and all three are emitted on every serialize because they are
/// required.
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLoginSetUser")]  
  public class CSLoginSetUser : global::ProtoBuf.IExtensible
  {    
    /// <summary>
    /// Uses tag 1 and the name mac, like device_info.mac and CSLoginGetUser.mac, but each is a
    /// field of a different message type, and no code here links them.
    /// </summary>
    private string _mac;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mac", DataFormat = global::ProtoBuf.DataFormat.Default)]  
    public string mac
    {
      get { return _mac; }
      set { _mac = value; }
    }
    /// <summary>
    /// Required at tag 2; it is sent as given, with no trimming or validation in this class.
    /// </summary>
    private string _username;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"username", DataFormat = global::ProtoBuf.DataFormat.Default)]  
    public string username
    {
      get { return _username; }
      set { _username = value; }
    }
    /// <summary>
    /// Required at tag 3; the class stores and serializes the string unchanged.
    /// </summary>
    private string _pwd;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pwd", DataFormat = global::ProtoBuf.DataFormat.Default)]  
    public string pwd
    {
      get { return _pwd; }
      set { _pwd = value; }
    }
    /// <summary>
    /// Unknown-field store for this message, populated lazily as in the other classes.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
/// <summary>
/// A single required string at tag 1; the smallest message in this namespace.
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLoginGetUser")]  
  public class CSLoginGetUser : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The only field, so a serialized instance contains just tag 1 plus any unknown fields kept
    /// from an earlier read.
    /// </summary>
    private string _mac;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mac", DataFormat = global::ProtoBuf.DataFormat.Default)]  
    public string mac
    {
      get { return _mac; }
      set { _mac = value; }
    }
    /// <summary>
    /// Unknown-field store, created lazily through the explicit IExtensible method below it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
#pragma warning restore 1591, 0612
