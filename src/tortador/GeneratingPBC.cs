/*
 * Defines protobuf-net data contracts that nest into a few roots. ClientData bundles four
 * sub-records: friend invite rids, cut-scene state, asset-package flags and suit star entries.
 * CDLoginDataList holds a list of CDLoginData entries. ClientSaveRecords nests per-role lists of
 * SnatchClientRecord. ClothRedData and PlayerData are not referenced by the other types here. None
 * of the classes has logic: the ProtoMember tags fix the encoding, fields left at their declared
 * default are skipped when optional, and unknown tags are kept in each class's extension object so
 * they are re-emitted on encode.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
	/// <summary>
	/// All four members are required nested messages, encoded length-delimited under tags 1 to 4.
	/// None is created in a field initializer, so a new ClientData holds four null references until
	/// they are assigned.
	/// </summary>
	[Serializable, ProtoContract(Name=@"ClientData")]
	public class ClientData : IExtensible
	{
		private FriendInviteRecords _friendInviteRecords;
		[ProtoMember(1, IsRequired = true, Name=@"friendInviteRecords", DataFormat = DataFormat.Default)]
		public FriendInviteRecords friendInviteRecords
		{
			get { return _friendInviteRecords; }
			set { _friendInviteRecords = value; }
		}
		private CutSceneRecords _cutSceneRecords;
		[ProtoMember(2, IsRequired = true, Name=@"cutSceneRecords", DataFormat = DataFormat.Default)]
		public CutSceneRecords cutSceneRecords
		{
			get { return _cutSceneRecords; }
			set { _cutSceneRecords = value; }
		}
		private CDAssetsPackageData _assetPackage;
		[ProtoMember(3, IsRequired = true, Name=@"assetPackage", DataFormat = DataFormat.Default)]
		public CDAssetsPackageData assetPackage
		{
			get { return _assetPackage; }
			set { _assetPackage = value; }
		}
		private SuitStarRecords _suitStar;
		[ProtoMember(4, IsRequired = true, Name=@"suitStar", DataFormat = DataFormat.Default)]
		public SuitStarRecords suitStar
		{
			get { return _suitStar; }
			set { _suitStar = value; }
		}
		private IExtension extensionObject;
		/// <summary>
		/// Storage for data under tags ClientData does not declare. protobuf-net fills it on decode
		/// and writes it back on encode, so newer fields pass through unchanged.
		/// </summary>
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"CDLoginData")]
	public class CDLoginData : IExtensible
	{
		/// <summary>
		/// The initializer matches the DefaultValueAttribute. A fresh object and a decoded message
		/// that omitted tag 1 both hold the same value, and protobuf-net skips writing the field
		/// while it equals that default.
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// Same optional-string rule as name, under tag 2.
		/// </summary>
		private string _loginServer = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"loginServer", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string loginServer
		{
			get { return _loginServer; }
			set { _loginServer = value; }
		}
		private int _zid;
		/// <summary>
		/// Optional int with default 0: a zid of 0 is not written, and an absent tag 3 decodes to
		/// 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int zid
		{
			get { return _zid; }
			set { _zid = value; }
		}
		private string _password = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string password
		{
			get { return _password; }
			set { _password = value; }
		}
		private string _m_sdkUid = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"m_sdkUid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string m_sdkUid
		{
			get { return _m_sdkUid; }
			set { _m_sdkUid = value; }
		}
		private bool _m_isGuestLogin = false;
		/// <summary>
		/// A bool with DataFormat.Default is encoded as a varint 0 or 1. Because the default is
		/// false, only a true value is ever written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"m_isGuestLogin", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(false)]
		public bool m_isGuestLogin
		{
			get { return _m_isGuestLogin; }
			set { _m_isGuestLogin = value; }
		}
		private int _m_zPage;
		/// <summary>
		/// Same optional-int rule as zid: 0 is omitted and reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"m_zPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int m_zPage
		{
			get { return _m_zPage; }
			set { _m_zPage = value; }
		}
		private IExtension extensionObject;
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Three bools and one string, all optional and initialized to their declared defaults. A
	/// freshly created instance therefore encodes to zero bytes, and decoding zero bytes gives back
	/// those same defaults.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CDAssetsPackageData")]
	public class CDAssetsPackageData : IExtensible
	{
		private bool _isNeedInitLoadAB = false;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isNeedInitLoadAB", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(false)]
		public bool isNeedInitLoadAB
		{
			get { return _isNeedInitLoadAB; }
			set { _isNeedInitLoadAB = value; }
		}
		private bool _isAssetsPackageReady = false;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isAssetsPackageReady", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(false)]
		public bool isAssetsPackageReady
		{
			get { return _isAssetsPackageReady; }
			set { _isAssetsPackageReady = value; }
		}
		private string _AssetsPackageVersion = "";
		/// <summary>
		/// Optional string under tag 3. While it equals its initializer it is not sent, and a
		/// message without tag 3 leaves it at that value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"AssetsPackageVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string AssetsPackageVersion
		{
			get { return _AssetsPackageVersion; }
			set { _AssetsPackageVersion = value; }
		}
		private bool _isNeedDownLoadUpdatePack = false;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isNeedDownLoadUpdatePack", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(false)]
		public bool isNeedDownLoadUpdatePack
		{
			get { return _isNeedDownLoadUpdatePack; }
			set { _isNeedDownLoadUpdatePack = value; }
		}
		private IExtension extensionObject;
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"CDLoginDataList")]
	public class CDLoginDataList : IExtensible
	{
		/// <summary>
		/// Getter-only list, appended to on decode. Each CDLoginData is written as its own tag-1
		/// entry in list order, and that order is kept on read.
		/// </summary>
		private readonly List<CDLoginData> _accList = new List<CDLoginData>();
		[ProtoMember(1, Name=@"accList", DataFormat = DataFormat.Default)]
		public List<CDLoginData> accList
		{
			get { return _accList; }
		}

		private IExtension extensionObject;
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Every member is required, so all thirteen fields are written on every encode. name and
	/// guidName have no initializer and start as null on a new instance.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SnatchClientRecord")]
	public class SnatchClientRecord : IExtensible
	{
		/// <summary>
		/// rid is a 64-bit long written as a varint. Values up to 127 take one byte, and because
		/// the format is TwosComplement rather than ZigZag, a negative rid takes ten bytes.
		/// </summary>
		private long _rid;
		[ProtoMember(1, IsRequired = true, Name=@"rid", DataFormat = DataFormat.TwosComplement)]
		public long rid
		{
			get { return _rid; }
			set { _rid = value; }
		}
		private string _name;
		[ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _level;
		[ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _fight;
		[ProtoMember(4, IsRequired = true, Name=@"fight", DataFormat = DataFormat.TwosComplement)]
		public int fight
		{
			get { return _fight; }
			set { _fight = value; }
		}
		private int _avatar;
		[ProtoMember(5, IsRequired = true, Name=@"avatar", DataFormat = DataFormat.TwosComplement)]
		public int avatar
		{
			get { return _avatar; }
			set { _avatar = value; }
		}
		private bool _isRevenge;
		/// <summary>
		/// Required bool, so false is written as an explicit 0 rather than being omitted.
		/// </summary>
		[ProtoMember(6, IsRequired = true, Name=@"isRevenge", DataFormat = DataFormat.Default)]
		public bool isRevenge
		{
			get { return _isRevenge; }
			set { _isRevenge = value; }
		}
		private bool _result;
		[ProtoMember(7, IsRequired = true, Name=@"result", DataFormat = DataFormat.Default)]
		public bool result
		{
			get { return _result; }
			set { _result = value; }
		}
		private int _id;
		[ProtoMember(8, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _time;
		/// <summary>
		/// Tag numbers go from 8 to 10. Data under tag 9 has no property here, so on decode it
		/// lands in the extension object and is written back out on re-encode.
		/// </summary>
		[ProtoMember(10, IsRequired = true, Name=@"time", DataFormat = DataFormat.TwosComplement)]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		private bool _isMe;
		[ProtoMember(11, IsRequired = true, Name=@"isMe", DataFormat = DataFormat.Default)]
		public bool isMe
		{
			get { return _isMe; }
			set { _isMe = value; }
		}
		private string _guidName;
		/// <summary>
		/// Required string at tag 12, separate from name at tag 2; the two are independent fields.
		/// </summary>
		[ProtoMember(12, IsRequired = true, Name=@"guidName", DataFormat = DataFormat.Default)]
		public string guidName
		{
			get { return _guidName; }
			set { _guidName = value; }
		}
		private int _vip;
		[ProtoMember(13, IsRequired = true, Name=@"vip", DataFormat = DataFormat.TwosComplement)]
		public int vip
		{
			get { return _vip; }
			set { _vip = value; }
		}
		private int _gid;
		[ProtoMember(14, IsRequired = true, Name=@"gid", DataFormat = DataFormat.TwosComplement)]
		public int gid
		{
			get { return _gid; }
			set { _gid = value; }
		}
		private IExtension extensionObject;
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Required rid and hasRecord, plus a getter-only list. hasRecord is stored on its own; nothing
	/// here sets it from the list's count.
	/// </summary>
	[Serializable, ProtoContract(Name=@"OneRoleRecord")]
	public class OneRoleRecord : IExtensible
	{
		private long _rid;
		[ProtoMember(1, IsRequired = true, Name=@"rid", DataFormat = DataFormat.TwosComplement)]
		public long rid
		{
			get { return _rid; }
			set { _rid = value; }
		}
		private bool _hasRecord;
		[ProtoMember(2, IsRequired = true, Name=@"hasRecord", DataFormat = DataFormat.Default)]
		public bool hasRecord
		{
			get { return _hasRecord; }
			set { _hasRecord = value; }
		}
		/// <summary>
		/// Appended on decode, one length-delimited SnatchClientRecord per tag-3 entry.
		/// </summary>
		private readonly List<SnatchClientRecord> _records = new List<SnatchClientRecord>();
		[ProtoMember(3, Name=@"records", DataFormat = DataFormat.Default)]
		public List<SnatchClientRecord> records
		{
			get { return _records; }
		}

		private IExtension extensionObject;
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"ClientSaveRecords")]
	public class ClientSaveRecords : IExtensible
	{
		/// <summary>
		/// Encoding nests three levels deep: each OneRoleRecord is a length-delimited tag-1 entry
		/// that contains its own length-delimited snatch records.
		/// </summary>
		private readonly List<OneRoleRecord> _records = new List<OneRoleRecord>();
		[ProtoMember(1, Name=@"records", DataFormat = DataFormat.Default)]
		public List<OneRoleRecord> records
		{
			get { return _records; }
		}

		private IExtension extensionObject;
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"FriendInviteRecords")]
	public class FriendInviteRecords : IExtensible
	{
		/// <summary>
		/// Repeated int with TwosComplement and no packing, so each rid is written as its own tag-1
		/// varint. For example, three rids produce three separate key/value pairs rather than one
		/// packed block.
		/// </summary>
		private readonly List<int> _rids = new List<int>();
		[ProtoMember(1, Name=@"rids", DataFormat = DataFormat.TwosComplement)]
		public List<int> rids
		{
			get { return _rids; }
		}

		private IExtension extensionObject;
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"CutSceneRecords")]
	public class CutSceneRecords : IExtensible
	{
		private int _needPlay;
		/// <summary>
		/// Required, so needPlay is written even when 0.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"needPlay", DataFormat = DataFormat.TwosComplement)]
		public int needPlay
		{
			get { return _needPlay; }
			set { _needPlay = value; }
		}
		private IExtension extensionObject;
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One star entry: a required 64-bit rid and a required int star, held in SuitStarRecords.star.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SuitStarData")]
	public class SuitStarData : IExtensible
	{
		private long _rid;
		[ProtoMember(1, IsRequired = true, Name=@"rid", DataFormat = DataFormat.TwosComplement)]
		public long rid
		{
			get { return _rid; }
			set { _rid = value; }
		}
		private int _star;
		[ProtoMember(2, IsRequired = true, Name=@"star", DataFormat = DataFormat.TwosComplement)]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}
		private IExtension extensionObject;
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"SuitStarRecords")]
	public class SuitStarRecords : IExtensible
	{
		/// <summary>
		/// Getter-only list; decoded SuitStarData entries are appended in wire order under tag 1.
		/// </summary>
		private readonly List<SuitStarData> _star = new List<SuitStarData>();
		[ProtoMember(1, Name=@"star", DataFormat = DataFormat.Default)]
		public List<SuitStarData> star
		{
			get { return _star; }
		}

		private IExtension extensionObject;
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Single required int day, always written.
	/// </summary>
	[Serializable, ProtoContract(Name=@"ClothRedData")]
	public class ClothRedData : IExtensible
	{
		private int _day;
		[ProtoMember(1, IsRequired = true, Name=@"day", DataFormat = DataFormat.TwosComplement)]
		public int day
		{
			get { return _day; }
			set { _day = value; }
		}
		private IExtension extensionObject;
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Five required fields. Here rid is a 32-bit int, so its range ends at 2,147,483,647, and a
	/// negative value encodes in ten bytes.
	/// </summary>
	[Serializable, ProtoContract(Name=@"PlayerData")]
	public class PlayerData : IExtensible
	{
		private int _rid;
		[ProtoMember(1, IsRequired = true, Name=@"rid", DataFormat = DataFormat.TwosComplement)]
		public int rid
		{
			get { return _rid; }
			set { _rid = value; }
		}
		private string _name;
		/// <summary>
		/// No initializer, so a new PlayerData holds a null name until it is set.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _headIcon;
		[ProtoMember(3, IsRequired = true, Name=@"headIcon", DataFormat = DataFormat.TwosComplement)]
		public int headIcon
		{
			get { return _headIcon; }
			set { _headIcon = value; }
		}
		private int _level;
		[ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _vip;
		[ProtoMember(5, IsRequired = true, Name=@"vip", DataFormat = DataFormat.TwosComplement)]
		public int vip
		{
			get { return _vip; }
			set { _vip = value; }
		}
		private IExtension extensionObject;
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
