/*
 * Holds protobuf-net contracts for TeamMap rows and for the ResTeamMapList that carries them under
 * tag 1. A TeamMap has sixteen tags: three strings, twelve wrapped ints and one int list,
 * dropShow, whose getter uses the lazy EvalueListInt step. Every scalar tag is marked required, so
 * it is written even when it is zero, while the optional list tag is left out when empty. Tag
 * numbers, not the order of members in the class, fix the wire layout, which is why the strings at
 * tags 7 to 9 sit between ints.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace zenrelin
{
	[Serializable, ProtoContract(Name="TeamMap")]
	public class TeamMap : IExtensible
	{
		/// <summary>
		/// The string fields have no wrapper and stay null until they are assigned or decoded.
		/// </summary>
		private string _name;
		private string _textureName;
		private string _mapFile;
		private IExtension extensionObject;
		private EvalueInit _ID = new EvalueInit(0);
		private EvalueInit _type = new EvalueInit(0);
		private EvalueInit _recommendLv = new EvalueInit(0);
		private EvalueInit _needLv = new EvalueInit(0);
		private EvalueInit _needChapter = new EvalueInit(0);
		/// <summary>
		/// Readonly backing list for tag 6; because the property has no setter, the serializer
		/// fills it through the getter.
		/// </summary>
		private readonly List<int> _dropShow = new List<int>();
		/// <summary>
		/// Rebuilt from _dropShow whenever dropShow is read while _dropShow is non-empty and this
		/// wrapper's m_value is empty.
		/// </summary>
		private EvalueListInt _dropShowEvalue = new EvalueListInt();
		private EvalueInit _playerNum = new EvalueInit(0);
		private EvalueInit _limitTime = new EvalueInit(0);
		private EvalueInit _challengeTime = new EvalueInit(0);
		private EvalueInit _challengeItemID = new EvalueInit(0);
		private EvalueInit _challengeItemNum = new EvalueInit(0);
		private EvalueInit _LevelRewardID = new EvalueInit(0);
		private EvalueInit _mapCount = new EvalueInit(0);
		[ProtoMember(1, IsRequired=true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}

		[ProtoMember(2, IsRequired=true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type.m_value; }
			set { _type.m_value = value; }
		}

		[ProtoMember(3, IsRequired=true, Name=@"recommendLv", DataFormat = DataFormat.TwosComplement)]
		public int recommendLv
		{
			get { return _recommendLv.m_value; }
			set { _recommendLv.m_value = value; }
		}

		[ProtoMember(4, IsRequired=true, Name=@"needLv", DataFormat = DataFormat.TwosComplement)]
		public int needLv
		{
			get { return _needLv.m_value; }
			set { _needLv.m_value = value; }
		}

		[ProtoMember(5, IsRequired=true, Name=@"needChapter", DataFormat = DataFormat.TwosComplement)]
		public int needChapter
		{
			get { return _needChapter.m_value; }
			set { _needChapter.m_value = value; }
		}
		
		[ProtoMember(6, Name=@"dropShow", DataFormat = DataFormat.TwosComplement)]
		public List<int> dropShow
		{
			 // The returned instance can differ between reads: it is _dropShow while that list is
			 // empty, and _dropShowEvalue.m_value after entries exist. Example: once _dropShow
			 // holds [101, 102], the next read builds the wrapper from it and returns the
			 // wrapper's m_value, and later reads return that same list. Treat the result as the
			 // current view, not as a list to hold on to.
			 get { 
					if (_dropShow.Count == 0)
					{
						return _dropShow;
					}
		
					if (_dropShowEvalue.m_value.Count == 0)
					{
						_dropShowEvalue = new EvalueListInt(_dropShow);
					}

					return _dropShowEvalue.m_value;
					}
		}

		/// <summary>
		/// Tags 7 to 9 are length-delimited UTF-8 strings, and Default is the only format
		/// protobuf-net uses for strings.
		/// </summary>
		[ProtoMember(7, IsRequired=true, Name=@"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		[ProtoMember(8, IsRequired=true, Name=@"textureName", DataFormat = DataFormat.Default)]
		public string textureName
		{
			get { return _textureName; }
			set { _textureName = value; }
		}

		[ProtoMember(9, IsRequired=true, Name=@"mapFile", DataFormat = DataFormat.Default)]
		public string mapFile
		{
			get { return _mapFile; }
			set { _mapFile = value; }
		}

		[ProtoMember(10, IsRequired=true, Name=@"playerNum", DataFormat = DataFormat.TwosComplement)]
		public int playerNum
		{
			get { return _playerNum.m_value; }
			set { _playerNum.m_value = value; }
		}

		[ProtoMember(11, IsRequired=true, Name=@"limitTime", DataFormat = DataFormat.TwosComplement)]
		public int limitTime
		{
			get { return _limitTime.m_value; }
			set { _limitTime.m_value = value; }
		}

		[ProtoMember(12, IsRequired=true, Name=@"challengeTime", DataFormat = DataFormat.TwosComplement)]
		public int challengeTime
		{
			get { return _challengeTime.m_value; }
			set { _challengeTime.m_value = value; }
		}

		[ProtoMember(13, IsRequired=true, Name=@"challengeItemID", DataFormat = DataFormat.TwosComplement)]
		public int challengeItemID
		{
			get { return _challengeItemID.m_value; }
			set { _challengeItemID.m_value = value; }
		}

		[ProtoMember(14, IsRequired=true, Name=@"challengeItemNum", DataFormat = DataFormat.TwosComplement)]
		public int challengeItemNum
		{
			get { return _challengeItemNum.m_value; }
			set { _challengeItemNum.m_value = value; }
		}

		[ProtoMember(15, IsRequired=true, Name=@"LevelRewardID", DataFormat = DataFormat.TwosComplement)]
		public int LevelRewardID
		{
			get { return _LevelRewardID.m_value; }
			set { _LevelRewardID.m_value = value; }
		}

		[ProtoMember(16, IsRequired=true, Name=@"mapCount", DataFormat = DataFormat.TwosComplement)]
		public int mapCount
		{
			get { return _mapCount.m_value; }
			set { _mapCount.m_value = value; }
		}
		/// <summary>
		/// Unknown fields read from the wire are parked here, so re-encoding a row keeps them.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="ResTeamMapList")]
	public class ResTeamMapList : IExtensible
	{
		private IExtension extensionObject;
		private readonly List<TeamMap> _list = new List<TeamMap>();
		/// <summary>
		/// The list is get-only, so decoded rows are appended to _list in place, and a message
		/// without tag 1 yields an empty list.
		/// </summary>
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<TeamMap> list
		{ 
			get { return _list; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
