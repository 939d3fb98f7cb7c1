/*
 * Defines ResTeamMapFileID, a key of four ints with value equality and a hash built from its
 * parts. ResTeamMapFile pairs such a key with a ResRTMonsterID and two int settings, and
 * ResTeamMapFileList carries the files under tag 1. Because ResTeamMapFileID overrides Equals and
 * GetHashCode, two separately decoded keys with the same four numbers compare equal and hash
 * alike. That lets them act as matching dictionary keys.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace zenrelin
{
	[Serializable, ProtoContract(Name="ResTeamMapFileID")]
	public class ResTeamMapFileID : IExtensible
	{
		private IExtension extensionObject;
		private EvalueInit _id = new EvalueInit(0);
		private EvalueInit _pass = new EvalueInit(0);
		private EvalueInit _batch = new EvalueInit(0);
		private EvalueInit _monsterSort = new EvalueInit(0);
		/// <summary>
		/// Declaring the four-argument constructor removes the implicit parameterless one, so it is
		/// declared here for code that creates empty instances, such as the deserializer.
		/// </summary>
		public ResTeamMapFileID() {}
		[ProtoMember(1, IsRequired=true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id.m_value; }
			set { _id.m_value = value; }
		}

		[ProtoMember(2, IsRequired=true, Name=@"pass", DataFormat = DataFormat.TwosComplement)]
		public int pass
		{
			get { return _pass.m_value; }
			set { _pass.m_value = value; }
		}

		[ProtoMember(3, IsRequired=true, Name=@"batch", DataFormat = DataFormat.TwosComplement)]
		public int batch
		{
			get { return _batch.m_value; }
			set { _batch.m_value = value; }
		}

		[ProtoMember(4, IsRequired=true, Name=@"monsterSort", DataFormat = DataFormat.TwosComplement)]
		public int monsterSort
		{
			get { return _monsterSort.m_value; }
			set { _monsterSort.m_value = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		
		public ResTeamMapFileID(int id_, int pass_, int batch_, int monsterSort_)
		{
			this.id = id_;
			this.pass = pass_;
			this.batch = batch_;
			this.monsterSort = monsterSort_;
		}
		
		public override int GetHashCode()
		{
			// Weights each part by decimal place. Example: id 2, pass 3, batch 1, monsterSort 4
			// gives 2000 + 300 + 10 + 4 = 2314. A part of 10 or more spills into the next place,
			// so (0,0,1,0) and (0,0,0,10) both hash to 10, and Equals still tells them apart.
			return this.id*1000 + this.pass*100 + this.batch*10 + this.monsterSort;
		}
		
		public bool Equals(ResTeamMapFileID obj)
		{
			// Reads obj's members directly, so it expects a non-null argument; the object overload
			// screens out null before calling this.
			return (obj.id == this.id && 
			        obj.pass == this.pass && 
			        obj.batch == this.batch && 
			        obj.monsterSort == this.monsterSort);
		}
		
		public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // The as cast yields null for any other type, and the next check turns that into
            // false.
            ResTeamMapFileID ary = obj as ResTeamMapFileID;
            if (ary == null)
            {
                return false;
            }
            return this.Equals(ary);
        }
	}
	
	
	[Serializable, ProtoContract(Name="ResTeamMapFile")]
	public class ResTeamMapFile : IExtensible
	{
		/// <summary>
		/// The key is a nested message; it stays null until it is set or decoded.
		/// </summary>
		private ResTeamMapFileID _ID;
		private ResRTMonsterID _rtmonsterID;
		private IExtension extensionObject;
		private EvalueInit _isChat = new EvalueInit(0);
		private EvalueInit _syncQuality = new EvalueInit(0);
		[ProtoMember(1, IsRequired=true, Name=@"ID", DataFormat = DataFormat.Default)]
		public ResTeamMapFileID ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		[ProtoMember(2, IsRequired=true, Name=@"rtmonsterID", DataFormat = DataFormat.Default)]
		public ResRTMonsterID rtmonsterID
		{
			get { return _rtmonsterID; }
			set { _rtmonsterID = value; }
		}

		[ProtoMember(3, IsRequired=true, Name=@"isChat", DataFormat = DataFormat.TwosComplement)]
		public int isChat
		{
			get { return _isChat.m_value; }
			set { _isChat.m_value = value; }
		}

		[ProtoMember(4, IsRequired=true, Name=@"syncQuality", DataFormat = DataFormat.TwosComplement)]
		public int syncQuality
		{
			get { return _syncQuality.m_value; }
			set { _syncQuality.m_value = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="ResTeamMapFileList")]
	public class ResTeamMapFileList : IExtensible
	{
		private IExtension extensionObject;
		private readonly List<ResTeamMapFile> _list = new List<ResTeamMapFile>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<ResTeamMapFile> list
		{ 
			get { return _list; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
