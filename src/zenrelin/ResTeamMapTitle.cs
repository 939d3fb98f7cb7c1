/*
 * Pairs an int ID with a title string in ResTeamMapTitle and gathers those rows into
 * ResTeamMapTitleList under tag 1. The ID sits in an EvalueInit wrapper read through m_value. The
 * title is a plain string that is null until assigned or decoded, and unknown fields are kept in
 * the extension object.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace zenrelin
{
	[Serializable, ProtoContract(Name="ResTeamMapTitle")]
	public class ResTeamMapTitle : IExtensible
	{
		private string _titleText;
		private IExtension extensionObject;
		private EvalueInit _ID = new EvalueInit(0);
		[ProtoMember(1, IsRequired=true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}

		[ProtoMember(2, IsRequired=true, Name=@"titleText", DataFormat = DataFormat.Default)]
		public string titleText
		{
			get { return _titleText; }
			set { _titleText = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="ResTeamMapTitleList")]
	public class ResTeamMapTitleList : IExtensible
	{
		private IExtension extensionObject;
		/// <summary>
		/// The list is get-only and filled in place, so decoding a message without tag 1 leaves it
		/// empty rather than null.
		/// </summary>
		private readonly List<ResTeamMapTitle> _list = new List<ResTeamMapTitle>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<ResTeamMapTitle> list
		{ 
			get { return _list; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
