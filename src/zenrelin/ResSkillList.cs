/*
 * Holds ResSkill records as repeated field 1 of the protobuf-net message ResSkillList.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace zenrelin
{
	[Serializable, ProtoContract(Name=@"ResSkillList")]
	public class ResSkillList : IExtensible
	{
		/// <summary>
		/// Created once and never replaced; decoding into this instance appends to it.
		/// </summary>
		private readonly List<ResSkill> _list = new List<ResSkill>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<ResSkill> list
		{
			get { return _list; }
		}
        private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
    }
    
}
