/*
 * Declares protobuf-net message contracts for order responses and requests, vip and id notices,
 * mail, weapon sets, artifacts and rank checks, as plain data holders with no logic. Each
 * property's tag number is what goes on the wire, and the property name or the order of
 * declaration does not matter. Required members are always written. Optional members are skipped
 * when they equal their declared default. Repeated members are get-only lists that the serializer
 * fills in place. Every class also keeps unrecognised fields in a lazily created extension object,
 * so a message read and written again carries them through.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace tortador
{
  /// <summary>
  /// The Name in ProtoContract is the message name used for schema output; renaming the C# class
  /// leaves both the wire format and this name unchanged.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"SCDiamondOrderRsp")]
  [System.Serializable]
  public class SCDiamondOrderRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Backs tag 1, the only required member of this message, so it is written on every serialize
    /// even when it holds 0.
    /// </summary>
    private int _p_id;
    /// <summary>
    /// Tags 2 through 39 each hold a differently typed nested order message and start as null. A
    /// null member is not written. A reader that never sees its tag leaves it null. Nothing here
    /// limits how many may be set at once: every non-null one is written.
    /// </summary>
    private iapppay_order _iapppay = null;
    private vivo_order _vivo = null;
    private lianxiang_order _lianxiang = null;
    private huawei_order _huawei = null;
    private jinli_order _jinli = null;
    private yingyonghui_order _yingyonghui = null;
    private htc_order _htc = null;
    private kugou_order _kugou = null;
    private kupai_order _kupai = null;
    private p4399_order _p4399 = null;
    private youku_order _youku = null;
    private wandoujia_order _wandoujia = null;
    private qihoo_order _qihoo = null;
    private meizu_order _meizu = null;
    private dianxin_order _dianxin = null;
    private kaopu_order _kaopu = null;
    private xingqu_order _xingqu = null;
    private anzhi_order _anzhi = null;
    private jrtt_order _jrtt = null;
    private leshi_order _leshi = null;
    private kaopu_pc_order _kaopu_pc = null;
    private uc_order _uc = null;
    private quicksdk_order _quicksdk = null;
    private guopan_order _guopan = null;
    private papa91_order _papa91 = null;
    private shoumeng_order _shoumeng = null;
    private torrarex_order _torrarex = null;
    private mahuagame_order _mahuagame = null;
    private sy57k_order _sy57k = null;
    private sy07073_order _sy07073 = null;
    private nubia_order _nubia = null;
    private samsung_order _samsung = null;
    private rhtorrarex_order _rhtorrarex = null;
    private yeshen_order _yeshen = null;
    private iostorrarex_order _iostorrarex = null;
    private iossipu_order _iossipu = null;
    /// <summary>
    /// This field and the next are declared in the same order as their properties, but the
    /// properties carry tags 39 and 38.
    /// </summary>
    private ios7k7k_order _ios7k7k=null;
    private peltevo_order _peltevo = null;
    /// <summary>
    /// Starts as "", which matches the DefaultValue on the orderid property, so a fresh instance
    /// and one read from a message without tag 100 look the same.
    /// </summary>
    private string _orderid = "";
    
    /// <summary>
    /// TwosComplement writes the int as a plain varint. Here 300 takes 2 bytes and 1 takes 1 byte,
    /// but any negative value is sign-extended to 10 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"p_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int p_id
    {
      get { return _p_id; }
      set { _p_id = value; }
    }
    
    /// <summary>
    /// DefaultValue(null) together with IsRequired = false tells protobuf-net to write this member
    /// only when it is non-null. Nested messages use the Default format, which writes them
    /// length-prefixed.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iapppay", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public iapppay_order iapppay
    {
      get { return _iapppay; }
      set { _iapppay = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"vivo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public vivo_order vivo
    {
      get { return _vivo; }
      set { _vivo = value; }
    }
    
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lianxiang", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public lianxiang_order lianxiang
    {
      get { return _lianxiang; }
      set { _lianxiang = value; }
    }
    
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"huawei", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public huawei_order huawei
    {
      get { return _huawei; }
      set { _huawei = value; }
    }
    
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"jinli", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public jinli_order jinli
    {
      get { return _jinli; }
      set { _jinli = value; }
    }
    
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"yingyonghui", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public yingyonghui_order yingyonghui
    {
      get { return _yingyonghui; }
      set { _yingyonghui = value; }
    }
    
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"htc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public htc_order htc
    {
      get { return _htc; }
      set { _htc = value; }
    }
    
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"kugou", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public kugou_order kugou
    {
      get { return _kugou; }
      set { _kugou = value; }
    }
    
    /// <summary>
    /// Tags 1 to 15 fit in a one-byte field key. Here (10 &lt;&lt; 3) | 2 = 82 is one byte. From
    /// tag 16 on, the key takes two bytes: (16 &lt;&lt; 3) | 2 = 130 needs a second varint byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"kupai", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public kupai_order kupai
    {
      get { return _kupai; }
      set { _kupai = value; }
    }
    
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"p4399", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public p4399_order p4399
    {
      get { return _p4399; }
      set { _p4399 = value; }
    }
    
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"youku", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public youku_order youku
    {
      get { return _youku; }
      set { _youku = value; }
    }
    
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"wandoujia", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public wandoujia_order wandoujia
    {
      get { return _wandoujia; }
      set { _wandoujia = value; }
    }
    
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"qihoo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public qihoo_order qihoo
    {
      get { return _qihoo; }
      set { _qihoo = value; }
    }
    
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"meizu", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public meizu_order meizu
    {
      get { return _meizu; }
      set { _meizu = value; }
    }
    
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"dianxin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public dianxin_order dianxin
    {
      get { return _dianxin; }
      set { _dianxin = value; }
    }
    
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"kaopu", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public kaopu_order kaopu
    {
      get { return _kaopu; }
      set { _kaopu = value; }
    }
    
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"xingqu", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public xingqu_order xingqu
    {
      get { return _xingqu; }
      set { _xingqu = value; }
    }
    
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"anzhi", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public anzhi_order anzhi
    {
      get { return _anzhi; }
      set { _anzhi = value; }
    }
    
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"jrtt", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public jrtt_order jrtt
    {
      get { return _jrtt; }
      set { _jrtt = value; }
    }
    
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"leshi", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public leshi_order leshi
    {
      get { return _leshi; }
      set { _leshi = value; }
    }
    
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"kaopu_pc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public kaopu_pc_order kaopu_pc
    {
      get { return _kaopu_pc; }
      set { _kaopu_pc = value; }
    }
    
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"uc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public uc_order uc
    {
      get { return _uc; }
      set { _uc = value; }
    }
    
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"quicksdk", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public quicksdk_order quicksdk
    {
      get { return _quicksdk; }
      set { _quicksdk = value; }
    }
    
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"guopan", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public guopan_order guopan
    {
      get { return _guopan; }
      set { _guopan = value; }
    }
    
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"papa91", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public papa91_order papa91
    {
      get { return _papa91; }
      set { _papa91 = value; }
    }
    
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"shoumeng", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public shoumeng_order shoumeng
    {
      get { return _shoumeng; }
      set { _shoumeng = value; }
    }
    
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"torrarex", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public torrarex_order torrarex
    {
      get { return _torrarex; }
      set { _torrarex = value; }
    }
    
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"mahuagame", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public mahuagame_order mahuagame
    {
      get { return _mahuagame; }
      set { _mahuagame = value; }
    }
    
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"sy57k", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public sy57k_order sy57k
    {
      get { return _sy57k; }
      set { _sy57k = value; }
    }
    
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"sy07073", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public sy07073_order sy07073
    {
      get { return _sy07073; }
      set { _sy07073 = value; }
    }
    
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"nubia", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public nubia_order nubia
    {
      get { return _nubia; }
      set { _nubia = value; }
    }
    
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"samsung", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public samsung_order samsung
    {
      get { return _samsung; }
      set { _samsung = value; }
    }
    
    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"rhtorrarex", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public rhtorrarex_order rhtorrarex
    {
      get { return _rhtorrarex; }
      set { _rhtorrarex = value; }
    }
    
    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"yeshen", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public yeshen_order yeshen
    {
      get { return _yeshen; }
      set { _yeshen = value; }
    }
    
    [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"iostorrarex", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public iostorrarex_order iostorrarex
    {
      get { return _iostorrarex; }
      set { _iostorrarex = value; }
    }
    
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"iossipu", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public iossipu_order iossipu
    {
      get { return _iossipu; }
      set { _iossipu = value; }
    }
    
    /// <summary>
    /// This property sits above peltevo but carries tag 39 while peltevo carries 38.
    /// Serialization follows tag numbers, so keep each tag with its own type rather than
    /// renumbering to match the source order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"ios7k7k", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public ios7k7k_order ios7k7k
    {
      get { return _ios7k7k; }
      set { _ios7k7k = value; }
    }
    
    /// <summary>
    /// Changing this tag or swapping it with the one above breaks compatibility with any peer built
    /// on the existing numbering.
    /// </summary>
    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"peltevo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public peltevo_order peltevo
    {
      get { return _peltevo; }
      set { _peltevo = value; }
    }
    
    /// <summary>
    /// Tag 100 leaves 40 to 99 unused in this contract, and its key (100 &lt;&lt; 3) | 2 = 802
    /// takes two bytes. A field arriving with a tag in the gap is not mapped to any property and
    /// goes to the extension object.
    /// </summary>
    [global::ProtoBuf.ProtoMember(100, IsRequired = false, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string orderid
    {
      get { return _orderid; }
      set { _orderid = value; }
    }
    /// <summary>
    /// Holds unknown fields read from the wire. It stays null until protobuf-net asks for it with
    /// createIfMissing set, so messages without unknown fields allocate nothing extra.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Explicit interface implementation, so callers see it only through IExtensible. It delegates
    /// to Extensible.GetExtensionObject, which creates and stores the object through the ref field
    /// when asked to and otherwise returns what is already there.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries a single required int id, so even an id of 0 is written as tag 1.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CSDiamondRepeatedReq")]
  [System.Serializable]
  public class CSDiamondRepeatedReq : global::ProtoBuf.IExtensible
  {
    private int _id;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs a required id and money with an optional orderid. The two ints are always written, and
  /// orderid is written only when it differs from "".
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CSdiamondcbLogreq")]
  [System.Serializable]
  public class CSdiamondcbLogreq : global::ProtoBuf.IExtensible
  {
    private int _id;
    private int _money;
    private string _orderid = "";
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    
    /// <summary>
    /// TwosComplement encoding means a negative money value costs 10 bytes on the wire, while
    /// values up to 127 cost 1 byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int money
    {
      get { return _money; }
      set { _money = value; }
    }
    
    /// <summary>
    /// The DefaultValue matches the field initializer, so a reader that receives no tag 3 sees the
    /// same value the sender had when it skipped writing it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string orderid
    {
      get { return _orderid; }
      set { _orderid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Single required vip int at tag 1, written even when 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"SCVipRewardRsp")]
  [System.Serializable]
  public class SCVipRewardRsp : global::ProtoBuf.IExtensible
  {
    private int _vip;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Single required optionid at tag 1, written even when 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"SCDiamondIdShieldRsp")]
  [System.Serializable]
  public class SCDiamondIdShieldRsp : global::ProtoBuf.IExtensible
  {
    private int _optionid;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"optionid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int optionid
    {
      get { return _optionid; }
      set { _optionid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// An id and num pair, both required and both always written. MailInfo uses it as the element
  /// type of its repeated reward list.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"mailitems")]
  [System.Serializable]
  public class mailitems : global::ProtoBuf.IExtensible
  {
    private int _id;
    private int _num;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// An id and type pair, both required. CSMailReadedReq uses it as the element type of its
  /// repeated mails list.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"mailNode")]
  [System.Serializable]
  public class mailNode : global::ProtoBuf.IExtensible
  {
    private int _id;
    private int _type;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One mail record. Tags 1 to 4 are required and always written, tags 5 and 6 are repeated, and
  /// tags 7 to 9 are optional scalars skipped when zero.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"MailInfo")]
  [System.Serializable]
  public class MailInfo : global::ProtoBuf.IExtensible
  {
    private int _mail_id;
    private long _datesec;
    private int _textid;
    private int _isreaded;
    /// <summary>
    /// The list is created once and never replaced, because there is no setter. protobuf-net reads
    /// repeated tag 5 entries by adding each one to this same instance through the getter.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _str_list = new global::System.Collections.Generic.List<string>();
    /// <summary>
    /// The reward items are nested mailitems messages. Each element is written as its own
    /// length-prefixed tag 6 entry, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<mailitems> _rewarditems = new global::System.Collections.Generic.List<mailitems>();
    private long _readtime;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mail_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mail_id
    {
      get { return _mail_id; }
      set { _mail_id = value; }
    }
    
    /// <summary>
    /// A long with TwosComplement is still a varint: a value of 2147483648 needs 32 bits and so
    /// takes 5 bytes, and negatives take 10.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"datesec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long datesec
    {
      get { return _datesec; }
      set { _datesec = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"textid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int textid
    {
      get { return _textid; }
      set { _textid = value; }
    }
    
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"isreaded", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isreaded
    {
      get { return _isreaded; }
      set { _isreaded = value; }
    }
    
    /// <summary>
    /// No IsRequired flag, as usual for repeated members. Each string becomes a separate tag 5
    /// entry in list order, and an empty list produces no bytes at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"str_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> str_list
    {
      get { return _str_list; }
    }
    

    [global::ProtoBuf.ProtoMember(6, Name=@"rewarditems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<mailitems> rewarditems
    {
      get { return _rewarditems; }
    }
    
    /// <summary>
    /// Optional with a default of 0, so a readtime of 0 is not written. A receiver cannot tell an
    /// explicit 0 from an absent field; both read back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"readtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long readtime
    {
      get { return _readtime; }
      set { _readtime = value; }
    }
    /// <summary>
    /// This backing field sits next to its property rather than with the others. Declaration order
    /// has no effect, because tag 8 alone fixes its place on the wire.
    /// </summary>
    private int _type;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private long _sender;
    /// <summary>
    /// Optional long at tag 9, skipped when 0 by the same DefaultValue rule as readtime and type.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"sender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sender
    {
      get { return _sender; }
      set { _sender = value; }
    }
    /// <summary>
    /// Unknown fields found inside a MailInfo are kept here, so a MailInfo nested in another
    /// message still carries them when written again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps a repeated list of MailInfo at tag 1. An empty list writes a zero-length message body.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"SCMailInfoRsp")]
  [System.Serializable]
  public class SCMailInfoRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly and get-only, so reading a message fills this existing list instead of assigning a
    /// new one.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MailInfo> _mails = new global::System.Collections.Generic.List<MailInfo>();
    
    [global::ProtoBuf.ProtoMember(1, Name=@"mails", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MailInfo> mails
    {
      get { return _mails; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Sends one required mail_id at tag 1 and a repeated list of mailNode entries at tag 3. No
  /// property uses tag 2, so an incoming tag 2 goes to the extension object.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CSMailReadedReq")]
  [System.Serializable]
  public class CSMailReadedReq : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Declared before mail_id but serialized after it, because tag 3 is higher than tag 1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<mailNode> _mails = new global::System.Collections.Generic.List<mailNode>();
    private int _mail_id;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mail_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mail_id
    {
      get { return _mail_id; }
      set { _mail_id = value; }
    }
    

    /// <summary>
    /// Each mailNode is written as its own length-prefixed tag 3 entry. Since both members of
    /// mailNode are required, every element carries both ints even when they are 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"mails", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<mailNode> mails
    {
      get { return _mails; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries one nested MailInfo at tag 1, marked required.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"SCMailNewMailRsp")]
  [System.Serializable]
  public class SCMailNewMailRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// No initializer, so this is null on a new instance and nothing in this class creates it.
    /// </summary>
    private MailInfo _new_mailinfo;
    
    /// <summary>
    /// Nested message with the Default format, written length-prefixed. Its own required and
    /// optional rules apply to its inner fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"new_mailinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MailInfo new_mailinfo
    {
      get { return _new_mailinfo; }
      set { _new_mailinfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A set and level pair, both required and always written. The property named set is a valid C#
  /// identifier here, since set is a contextual keyword.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"WeaponSet")]
  [System.Serializable]
  public class WeaponSet : global::ProtoBuf.IExtensible
  {
    private int _set;
    private int _level;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"set", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int set
    {
      get { return _set; }
      set { _set = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// An id and lev pair at tags 1 and 2, both required, so each ArtifactInfo costs at least four
  /// bytes: two keys and two one-byte varints.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ArtifactInfo")]
  [System.Serializable]
  public class ArtifactInfo : global::ProtoBuf.IExtensible
  {
    private int _id;
    private int _lev;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lev
    {
      get { return _lev; }
      set { _lev = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Three required ints at tags 1 to 3, all written even when 0. The class only carries them and
  /// does not check how r_cur relates to r_max.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"check_rank")]
  [System.Serializable]
  public class check_rank : global::ProtoBuf.IExtensible
  {
    private int _r_type;
    private int _r_max;
    private int _r_cur;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"r_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int r_type
    {
      get { return _r_type; }
      set { _r_type = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"r_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int r_max
    {
      get { return _r_max; }
      set { _r_max = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"r_cur", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int r_cur
    {
      get { return _r_cur; }
      set { _r_cur = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps a repeated list of check_rank entries at tag 1, with no other members.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CheckRank")]
  [System.Serializable]
  public class CheckRank : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Get-only and created once, so callers add entries with r_check.Add instead of assigning a
    /// list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<check_rank> _r_check = new global::System.Collections.Generic.List<check_rank>();
    
    [global::ProtoBuf.ProtoMember(1, Name=@"r_check", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<check_rank> r_check
    {
      get { return _r_check; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Same lazy extension hook as the other contracts. Unknown fields inside CheckRank are kept
    /// for round-tripping and do not touch r_check.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
