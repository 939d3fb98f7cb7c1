/*
 * Declares a ResLoopTaskList that holds LoopTaskInfo records, each with an ID, a Type, a repeated
 * list of settledTask pairs and a repeated int list named task. A settledTask is a nested message
 * made of two required ints, TaskID and TaskLoc. The lists are readonly and protobuf-net fills
 * them in place. The task list is read through the same lazy EvalueListInt step used for the other
 * int lists.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace zenrelin
{
	[Serializable, ProtoContract(Name="ResLoopTaskList")]
	public class ResLoopTaskList : IExtensible
	{
		private IExtension extensionObject;
		private readonly List<LoopTaskInfo> _list = new List<LoopTaskInfo>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<LoopTaskInfo> list
		{ 
			get { return _list; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="LoopTaskInfo")]
	public class LoopTaskInfo : IExtensible
	{
		private IExtension extensionObject;
		private EvalueInit _ID = new EvalueInit(0);
		private EvalueInit _Type = new EvalueInit(0);
		/// <summary>
		/// DataFormat.Default means each entry is written as its own length-delimited nested
		/// message under tag 3.
		/// </summary>
		private readonly List<settledTask> _Settled = new List<settledTask>();
		private readonly List<int> _task = new List<int>();
		private EvalueListInt _taskEvalue = new EvalueListInt();
		[ProtoMember(1, IsRequired=true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}

		[ProtoMember(2, IsRequired=true, Name=@"Type", DataFormat = DataFormat.TwosComplement)]
		public int Type
		{
			get { return _Type.m_value; }
			set { _Type.m_value = value; }
		}
		
		[ProtoMember(3, Name=@"Settled", DataFormat = DataFormat.Default)]
		public List<settledTask> Settled
		{ 
			get { return _Settled; }
		}
		
		[ProtoMember(4, Name=@"task", DataFormat = DataFormat.TwosComplement)]
		public List<int> task
		{
			 // Returns _task while it is empty. Once it has entries, the first read builds
			 // _taskEvalue from it. Later reads return _taskEvalue.m_value until that list is
			 // found empty, and then the wrapper is rebuilt from _task.
			 get { 
					if (_task.Count == 0)
					{
						return _task;
					}
		
					if (_taskEvalue.m_value.Count == 0)
					{
						_taskEvalue = new EvalueListInt(_task);
					}

					return _taskEvalue.m_value;
					}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="settledTask")]
	public class settledTask : IExtensible
	{
		private IExtension extensionObject;
		private EvalueInit _TaskID = new EvalueInit(0);
		private EvalueInit _TaskLoc = new EvalueInit(0);
		/// <summary>
		/// Both settledTask fields are required, so every pair is written in full even when a value
		/// is zero.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name=@"TaskID", DataFormat = DataFormat.TwosComplement)]
		public int TaskID
		{
			get { return _TaskID.m_value; }
			set { _TaskID.m_value = value; }
		}

		[ProtoMember(2, IsRequired=true, Name=@"TaskLoc", DataFormat = DataFormat.TwosComplement)]
		public int TaskLoc
		{
			get { return _TaskLoc.m_value; }
			set { _TaskLoc.m_value = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
