/*
 * Declares the field-less request CSGWarDuelResult and its reply SCGWarDuelResult, which is a
 * repeated list of GWarDuelResultItem entries. Each entry holds a gid, a name and an optional
 * nested RolePreview. RolePreview carries fourteen tagged members, mostly optional with zero or
 * empty defaults, so a sparsely filled preview stays short on the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace tortador
{
	[Serializable, ProtoContract(Name="CSGWarDuelResult")]
	public class CSGWarDuelResult : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name="RolePreview")]
	public class RolePreview : IExtensible
	{
		/// <summary>
		/// rid is a long, encoded as a varint of up to ten bytes, so values that do not fit in an
		/// int are valid here.
		/// </summary>
		private long _rid;
		/// <summary>
		/// This is initialized to the same "" as its DefaultValue, so a new preview omits name on
		/// the wire until a different string is set. guildname below follows the same pattern.
		/// </summary>
		private string _name = "";
		private int _avatar;
		private int _weapon;
		private int _lev;
		private string _guildname = "";
		private int _vip;
		private int _wing_lev;
		private int _wing_adv;
		private int _avatar_pos;
		private bool _wing_hide;
		private int _title;
		private int _title_hide;
		private int _wing_use;
		
		[global::System.ComponentModel.DefaultValue(default(long))]
		[ProtoMember(1, IsRequired = false, Name="rid", DataFormat = DataFormat.TwosComplement)]
		public long rid
		{
			get { return _rid; }
			set { _rid = value; }
		}
		
		[global::System.ComponentModel.DefaultValue("")]
		[ProtoMember(2, IsRequired = false, Name="name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name="avatar", DataFormat = DataFormat.TwosComplement)]
		public int avatar
		{
			get { return _avatar; }
			set { _avatar = value; }
		}
		
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name="weapon", DataFormat = DataFormat.TwosComplement)]
		public int weapon
		{
			get { return _weapon; }
			set { _weapon = value; }
		}
		
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name="lev", DataFormat = DataFormat.TwosComplement)]
		public int lev
		{
			get { return _lev; }
			set { _lev = value; }
		}
		
		[global::System.ComponentModel.DefaultValue("")]
		[ProtoMember(6, IsRequired = false, Name="guildname", DataFormat = DataFormat.Default)]
		public string guildname
		{
			get { return _guildname; }
			set { _guildname = value; }
		}
		
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(7, IsRequired = false, Name="vip", DataFormat = DataFormat.TwosComplement)]
		public int vip
		{
			get { return _vip; }
			set { _vip = value; }
		}
		
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(8, IsRequired = false, Name="wing_lev", DataFormat = DataFormat.TwosComplement)]
		public int wing_lev
		{
			get { return _wing_lev; }
			set { _wing_lev = value; }
		}
		
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(9, IsRequired = false, Name="wing_adv", DataFormat = DataFormat.TwosComplement)]
		public int wing_adv
		{
			get { return _wing_adv; }
			set { _wing_adv = value; }
		}
		
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(10, IsRequired = false, Name="avatar_pos", DataFormat = DataFormat.TwosComplement)]
		public int avatar_pos
		{
			get { return _avatar_pos; }
			set { _avatar_pos = value; }
		}
		
		/// <summary>
		/// A bool with DataFormat.Default is a varint of 0 or 1. false equals the default and is
		/// not written.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[ProtoMember(11, IsRequired = false, Name="wing_hide", DataFormat = DataFormat.Default)]
		public bool wing_hide
		{
			get { return _wing_hide; }
			set { _wing_hide = value; }
		}
		
		/// <summary>
		/// title and title_hide break the optional pattern: IsRequired = true means both are
		/// written even at 0. Their key bytes are (12 &lt;&lt; 3) = 0x60 and (13 &lt;&lt; 3) =
		/// 0x68.
		/// </summary>
		[ProtoMember(12, IsRequired = true, Name="title", DataFormat = DataFormat.TwosComplement)]
		public int title
		{
			get { return _title; }
			set { _title = value; }
		}
		
		[ProtoMember(13, IsRequired = true, Name="title_hide", DataFormat = DataFormat.TwosComplement)]
		public int title_hide
		{
			get { return _title_hide; }
			set { _title_hide = value; }
		}
		
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(14, IsRequired = false, Name="wing_use", DataFormat = DataFormat.TwosComplement)]
		public int wing_use
		{
			get { return _wing_use; }
			set { _wing_use = value; }
		}
		private IExtension extensionObject;

		/// <summary>
		/// This is the same lazy extension store as the other contracts, and it also holds any
		/// incoming RolePreview fields with tags not declared here.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name="GWarDuelResultItem")]
	public class GWarDuelResultItem : IExtensible
	{
		private int _gid;
		private string _name;
		private RolePreview _leader;
		
		[ProtoMember(1, IsRequired = true, Name="gid", DataFormat = DataFormat.TwosComplement)]
		public int gid
		{
			get { return _gid; }
			set { _gid = value; }
		}
		
		[ProtoMember(2, IsRequired = true, Name="name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		
		/// <summary>
		/// Tag 3 is not declared in this class, so a field 3 arriving on the wire is kept in the
		/// extension object instead of being mapped. leader is optional, stays null when tag 4 is
		/// absent, and is written as a length-prefixed sub-message.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(4, IsRequired = false, Name="leader", DataFormat = DataFormat.Default)]
		public RolePreview leader
		{
			get { return _leader; }
			set { _leader = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name="SCGWarDuelResult")]
	public class SCGWarDuelResult : IExtensible
	{
		/// <summary>
		/// Each GWarDuelResultItem appended here becomes one field-1 entry. Deserializing into an
		/// instance that already holds items adds to them rather than clearing them.
		/// </summary>
		private readonly List<GWarDuelResultItem> _result = new List<GWarDuelResultItem>();
		[ProtoMember(1, Name="result", DataFormat = DataFormat.Default)]
		public List<GWarDuelResultItem> result
		{
			get { return _result; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
