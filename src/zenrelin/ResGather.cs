/*
 * Describes a ResGather record with three wrapped ints and two repeated Item lists, plus a
 * ResGatherList container that holds such records under tag 1. Numbers live in EvalueInit wrappers
 * and are read through m_value. The Item lists are get-only and are filled in place during
 * decoding.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace zenrelin
{
	[Serializable, ProtoContract(Name="ResGather")]
	public class ResGather : IExtensible
	{
		private IExtension extensionObject;
		private EvalueInit _ID = new EvalueInit(0);
		private EvalueInit _min = new EvalueInit(0);
		private EvalueInit _max = new EvalueInit(0);
		/// <summary>
		/// Both Item lists are readonly and start empty, so a record with no tag 4 or tag 5 entries
		/// decodes to empty lists rather than to null.
		/// </summary>
		private readonly List<Item> _allItem = new List<Item>();
		private readonly List<Item> _superItem = new List<Item>();
		[ProtoMember(1, IsRequired=true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}

		/// <summary>
		/// Nothing here compares min with max; both values are stored exactly as they were sent.
		/// </summary>
		[ProtoMember(2, IsRequired=true, Name=@"min", DataFormat = DataFormat.TwosComplement)]
		public int min
		{
			get { return _min.m_value; }
			set { _min.m_value = value; }
		}

		[ProtoMember(3, IsRequired=true, Name=@"max", DataFormat = DataFormat.TwosComplement)]
		public int max
		{
			get { return _max.m_value; }
			set { _max.m_value = value; }
		}
		
		[ProtoMember(4, Name=@"allItem", DataFormat = DataFormat.Default)]
		public List<Item> allItem
		{ 
			get { return _allItem; }
		}
		
		[ProtoMember(5, Name=@"superItem", DataFormat = DataFormat.Default)]
		public List<Item> superItem
		{ 
			get { return _superItem; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="ResGatherList")]
	public class ResGatherList : IExtensible
	{
		private IExtension extensionObject;
		private readonly List<ResGather> _list = new List<ResGather>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<ResGather> list
		{ 
			get { return _list; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
