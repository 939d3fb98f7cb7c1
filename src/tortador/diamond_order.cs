/*
 * Declares protobuf-net message contracts for diamond purchase orders. They are a request type,
 * CSDiamondOrderReq, and a set of small order messages. Most of the order messages carry one
 * required order id and at most one optional extra string. The classes have no logic beyond
 * getters and setters: protobuf-net reads and writes each property by the tag number in its
 * ProtoMember attribute, so the numbers, not the C# names, fix the wire layout. nubia_sign_info is
 * nested as a submessage both in nubia_order and in the request. Every class implements
 * IExtensible, so fields it does not declare are kept when read and written back when the object
 * is serialized again.
 */
using System;

namespace tortador
{
  /// <summary>
  /// The Name in ProtoContract is the message name used when a schema is generated from these
  /// types; on the wire only tag numbers identify fields, so renaming the class or this Name does
  /// not change the encoded bytes.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"papa91_order")]
  public class papa91_order : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net needs a parameterless constructor to create an empty instance before it assigns
    /// the fields it reads; every class in this file declares one the same way.
    /// </summary>
    public papa91_order() {}
    
    /// <summary>
    /// Unlike the optional strings, this field has no initializer, so a new instance holds null
    /// here until the caller sets it.
    /// </summary>
    private string _orderid;
    /// <summary>
    /// IsRequired = true makes protobuf-net write this field even when it holds the type's default,
    /// so an empty id still appears on the wire. Changing the number 1 breaks compatibility with
    /// peers built from the same schema, whereas renaming the property does not.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string orderid
    {
      get { return _orderid; }
      set { _orderid = value; }
    }
    /// <summary>
    /// The initializer must equal the DefaultValue("") below: when the field is absent from the
    /// input, the property keeps this value, so an unset field reads back as "" on both sides.
    /// </summary>
    private string _papa91_app_extra1 = "";
    /// <summary>
    /// Because the field is optional with a default of "", protobuf-net omits it when the value is
    /// "", so a reader sees "" whether the sender left it empty or never set it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"papa91_app_extra1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string papa91_app_extra1
    {
      get { return _papa91_app_extra1; }
      set { _papa91_app_extra1 = value; }
    }
    private string _papa91_app_extra2 = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"papa91_app_extra2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string papa91_app_extra2
    {
      get { return _papa91_app_extra2; }
      set { _papa91_app_extra2 = value; }
    }
    /// <summary>
    /// Store for unknown fields met while reading; it stays null until protobuf-net first asks for
    /// it with createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Extensible.GetExtensionObject creates the store through the ref argument only when
    /// createIfMissing is true; with false it may return null, which means no unknown fields were
    /// kept. Implementing the interface explicitly keeps this method off the class's public
    /// members.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries only the required orderid and has no optional extra string, so its encoding is just
  /// tag 1 and the id.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"shoumeng_order")]
  public class shoumeng_order : global::ProtoBuf.IExtensible
  {
    public shoumeng_order() {}
    
    private string _orderid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  /// Same shape as papa91_order but with a single optional extra string at tag 2.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"torrarex_order")]
  public class torrarex_order : global::ProtoBuf.IExtensible
  {
    public torrarex_order() {}
    
    private string _orderid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string orderid
    {
      get { return _orderid; }
      set { _orderid = value; }
    }
    /// <summary>
    /// The same property name appears in CSDiamondOrderReq at tag 10, not 2, so bytes encoded as
    /// one type cannot be parsed as the other to carry this value across.
    /// </summary>
    private string _torrarex_ext = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"torrarex_ext", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string torrarex_ext
    {
      get { return _torrarex_ext; }
      set { _torrarex_ext = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same layout as torrarex_order: a required orderid at tag 1 and an optional extra string at tag
  /// 2.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"mahuagame_order")]
  public class mahuagame_order : global::ProtoBuf.IExtensible
  {
    public mahuagame_order() {}
    
    private string _orderid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string orderid
    {
      get { return _orderid; }
      set { _orderid = value; }
    }
    /// <summary>
    /// CSDiamondOrderReq holds a property of this name at tag 11, so a value moving between the two
    /// messages must be copied property by property.
    /// </summary>
    private string _mahuagame_ext = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mahuagame_ext", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mahuagame_ext
    {
      get { return _mahuagame_ext; }
      set { _mahuagame_ext = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same two-field layout, with the id at tag 1 and an optional string at tag 2.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"sy57k_order")]
  public class sy57k_order : global::ProtoBuf.IExtensible
  {
    public sy57k_order() {}
    
    private string _orderid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string orderid
    {
      get { return _orderid; }
      set { _orderid = value; }
    }
    /// <summary>
    /// The matching request field sits at tag 12 in CSDiamondOrderReq.
    /// </summary>
    private string _sy57k_ext = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sy57k_ext", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sy57k_ext
    {
      get { return _sy57k_ext; }
      set { _sy57k_ext = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same two-field layout again; the matching request field sits at tag 13 in CSDiamondOrderReq.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"sy07073_order")]
  public class sy07073_order : global::ProtoBuf.IExtensible
  {
    public sy07073_order() {}
    
    private string _orderid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string orderid
    {
      get { return _orderid; }
      set { _orderid = value; }
    }
    private string _sy07073_ext = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sy07073_ext", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sy07073_ext
    {
      get { return _sy07073_ext; }
      set { _sy07073_ext = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Unlike the id-only classes, this message has two required members: a nested nubia_sign_info
  /// and a separate cp_order_sign string.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"nubia_order")]
  public class nubia_order : global::ProtoBuf.IExtensible
  {
    public nubia_order() {}
    
    /// <summary>
    /// For a message-typed member, DataFormat.Default makes protobuf-net encode it as a
    /// length-prefixed embedded message under tag 1. The field starts null, and the nested object's
    /// own required game_id applies once one is set.
    /// </summary>
    private tortador.nubia_sign_info _nubia_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"nubia_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public tortador.nubia_sign_info nubia_info
    {
      get { return _nubia_info; }
      set { _nubia_info = value; }
    }
    /// <summary>
    /// This string travels next to the nested info rather than inside it, so the fields at tags 1
    /// and 2 are encoded and decoded independently.
    /// </summary>
    private string _cp_order_sign;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cp_order_sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string cp_order_sign
    {
      get { return _cp_order_sign; }
      set { _cp_order_sign = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Embedded both as nubia_order.nubia_info and as CSDiamondOrderReq.nubia_sign_str, so a tag
  /// change here alters both outer messages. Eight members are optional and only game_id at tag 9
  /// is required.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"nubia_sign_info")]
  public class nubia_sign_info : global::ProtoBuf.IExtensible
  {
    public nubia_sign_info() {}
    
    private string _app_id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"app_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string app_id
    {
      get { return _app_id; }
      set { _app_id = value; }
    }
    private string _cp_order_id = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cp_order_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string cp_order_id
    {
      get { return _cp_order_id; }
      set { _cp_order_id = value; }
    }
    private string _data_timestamp = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"data_timestamp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string data_timestamp
    {
      get { return _data_timestamp; }
      set { _data_timestamp = value; }
    }
    private string _uid = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// A float has a 24-bit significand, so not every whole number above 16,777,216 can be held:
    /// 16,777,217 is stored as 16,777,216. Fractional values such as 0.1 are kept only
    /// approximately.
    /// </summary>
    private float _amount;
    /// <summary>
    /// FixedSize encodes the float as four bytes whatever its value. With a default of 0, an amount
    /// of exactly 0 is not written and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float amount
    {
      get { return _amount; }
      set { _amount = value; }
    }
    private string _product_name = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"product_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string product_name
    {
      get { return _product_name; }
      set { _product_name = value; }
    }
    private string _product_des = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"product_des", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string product_des
    {
      get { return _product_des; }
      set { _product_des = value; }
    }
    /// <summary>
    /// Plain int, 0 until set; as an optional member with default 0, a 0 is omitted from the
    /// output.
    /// </summary>
    private int _number;
    /// <summary>
    /// TwosComplement writes the int as a plain varint: 300 takes two bytes, but a negative value
    /// such as -1 is sign-extended to 64 bits and takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int number
    {
      get { return _number; }
      set { _number = value; }
    }
    /// <summary>
    /// The only required member of this class, with no initializer, so it is null until assigned,
    /// unlike the "" defaults of the optional strings above.
    /// </summary>
    private string _game_id;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"game_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string game_id
    {
      get { return _game_id; }
      set { _game_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The key here is a required string named Serialnumber, both as the property and as the wire
  /// Name, instead of the orderid used by the other single-id classes.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"samsung_order")]
  public class samsung_order : global::ProtoBuf.IExtensible
  {
    public samsung_order() {}
    
    private string _Serialnumber;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Serialnumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Serialnumber
    {
      get { return _Serialnumber; }
      set { _Serialnumber = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Required orderid at tag 1 plus one optional extra string at tag 2.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"rhtorrarex_order")]
  public class rhtorrarex_order : global::ProtoBuf.IExtensible
  {
    public rhtorrarex_order() {}
    
    private string _orderid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string orderid
    {
      get { return _orderid; }
      set { _orderid = value; }
    }
    /// <summary>
    /// Appears at tag 15 in CSDiamondOrderReq.
    /// </summary>
    private string _rhtorrarex_ext = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rhtorrarex_ext", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string rhtorrarex_ext
    {
      get { return _rhtorrarex_ext; }
      set { _rhtorrarex_ext = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Id-only message like shoumeng_order: just a required orderid at tag 1.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"yeshen_order")]
  public class yeshen_order : global::ProtoBuf.IExtensible
  {
    public yeshen_order() {}
    
    private string _orderid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  /// Required orderid at tag 1 plus one optional extra string at tag 2.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"iostorrarex_order")]
  public class iostorrarex_order : global::ProtoBuf.IExtensible
  {
    public iostorrarex_order() {}
    
    private string _orderid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string orderid
    {
      get { return _orderid; }
      set { _orderid = value; }
    }
    /// <summary>
    /// Appears at tag 16 in CSDiamondOrderReq.
    /// </summary>
    private string _iostorrarex_ext = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iostorrarex_ext", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string iostorrarex_ext
    {
      get { return _iostorrarex_ext; }
      set { _iostorrarex_ext = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same two-field layout, required id plus optional string.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"iossipu_order")]
  public class iossipu_order : global::ProtoBuf.IExtensible
  {
    public iossipu_order() {}
    
    private string _orderid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string orderid
    {
      get { return _orderid; }
      set { _orderid = value; }
    }
    /// <summary>
    /// Appears at tag 17 in CSDiamondOrderReq, the highest tag used there.
    /// </summary>
    private string _iossipu_ext = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iossipu_ext", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string iossipu_ext
    {
      get { return _iossipu_ext; }
      set { _iossipu_ext = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Id-only message with a single required orderid.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"ios7k7k_order")]
  public class ios7k7k_order : global::ProtoBuf.IExtensible
  {
    public ios7k7k_order() {}
    
    private string _orderid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  /// Id-only message with a single required orderid.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"peltevo_order")]
  public class peltevo_order : global::ProtoBuf.IExtensible
  {
    public peltevo_order() {}
    
    private string _orderid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  /// The request declares two required ints at tags 1 and 2 and fifteen optional members at tags 3
  /// to 17. Most of the optional members share names with the extra strings of the order classes
  /// above but use different tag numbers. Optional members left at their defaults are not written,
  /// so a request that sets only the two required ints stays small.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"CSDiamondOrderReq")]
  public class CSDiamondOrderReq : global::ProtoBuf.IExtensible
  {
    public CSDiamondOrderReq() {}
    
    /// <summary>
    /// Being required, this int is written even when it is 0, so a reader always receives a value
    /// at tag 1.
    /// </summary>
    private int _p_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"p_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int p_id
    {
      get { return _p_id; }
      set { _p_id = value; }
    }
    /// <summary>
    /// Required like p_id and also written when 0.
    /// </summary>
    private int _diamond_bagid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"diamond_bagid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int diamond_bagid
    {
      get { return _diamond_bagid; }
      set { _diamond_bagid = value; }
    }
    /// <summary>
    /// Optional int with default 0: a 0 is omitted, so a reader cannot tell 0 from "not sent".
    /// </summary>
    private int _meizu_uid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"meizu_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int meizu_uid
    {
      get { return _meizu_uid; }
      set { _meizu_uid = value; }
    }
    /// <summary>
    /// Same rule as the field above: ver = 0 is not encoded and decodes back as 0.
    /// </summary>
    private int _ver;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ver
    {
      get { return _ver; }
      set { _ver = value; }
    }
    /// <summary>
    /// First of the optional strings. Each one defaults to "" and is omitted when empty, so only
    /// the members a caller fills in add bytes to the request.
    /// </summary>
    private string _uc_sign_str = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"uc_sign_str", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string uc_sign_str
    {
      get { return _uc_sign_str; }
      set { _uc_sign_str = value; }
    }
    private string _wandoujia_sign_str = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"wandoujia_sign_str", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string wandoujia_sign_str
    {
      get { return _wandoujia_sign_str; }
      set { _wandoujia_sign_str = value; }
    }
    private string _guopan_reserved = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"guopan_reserved", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guopan_reserved
    {
      get { return _guopan_reserved; }
      set { _guopan_reserved = value; }
    }
    /// <summary>
    /// In papa91_order the same pair of names uses tags 2 and 3; here it uses 8 and 9.
    /// </summary>
    private string _papa91_app_extra1 = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"papa91_app_extra1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string papa91_app_extra1
    {
      get { return _papa91_app_extra1; }
      set { _papa91_app_extra1 = value; }
    }
    private string _papa91_app_extra2 = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"papa91_app_extra2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string papa91_app_extra2
    {
      get { return _papa91_app_extra2; }
      set { _papa91_app_extra2 = value; }
    }
    /// <summary>
    /// Tags 10 to 13 hold the strings that the four two-field order classes carry at tag 2.
    /// </summary>
    private string _torrarex_ext = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"torrarex_ext", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string torrarex_ext
    {
      get { return _torrarex_ext; }
      set { _torrarex_ext = value; }
    }
    private string _mahuagame_ext = "";
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"mahuagame_ext", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mahuagame_ext
    {
      get { return _mahuagame_ext; }
      set { _mahuagame_ext = value; }
    }
    private string _sy57k_ext = "";
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"sy57k_ext", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sy57k_ext
    {
      get { return _sy57k_ext; }
      set { _sy57k_ext = value; }
    }
    private string _sy07073_ext = "";
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"sy07073_ext", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sy07073_ext
    {
      get { return _sy07073_ext; }
      set { _sy07073_ext = value; }
    }
    /// <summary>
    /// A nested nubia_sign_info message rather than a string. When null it is omitted; once set, it
    /// is written as an embedded message that must include its required game_id.
    /// </summary>
    private tortador.nubia_sign_info _nubia_sign_str = null;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"nubia_sign_str", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public tortador.nubia_sign_info nubia_sign_str
    {
      get { return _nubia_sign_str; }
      set { _nubia_sign_str = value; }
    }
    /// <summary>
    /// Tags 15 to 17 continue the optional strings after the nested message at 14.
    /// </summary>
    private string _rhtorrarex_ext = "";
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"rhtorrarex_ext", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string rhtorrarex_ext
    {
      get { return _rhtorrarex_ext; }
      set { _rhtorrarex_ext = value; }
    }
    private string _iostorrarex_ext = "";
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"iostorrarex_ext", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string iostorrarex_ext
    {
      get { return _iostorrarex_ext; }
      set { _iostorrarex_ext = value; }
    }
    /// <summary>
    /// Tag 17 is the highest number in use; a new member needs a number no other member of this
    /// message uses, and existing numbers must not be reused or changed.
    /// </summary>
    private string _iossipu_ext = "";
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"iossipu_ext", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string iossipu_ext
    {
      get { return _iossipu_ext; }
      set { _iossipu_ext = value; }
    }
    /// <summary>
    /// As in the other classes, unknown fields are kept here, so tags added to the request by a
    /// newer peer survive a read and write cycle.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
