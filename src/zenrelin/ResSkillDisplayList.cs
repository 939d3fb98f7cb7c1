/*
 * Wraps ResSkillDisplay records as repeated field 1 of the protobuf-net message
 * ResSkillDisplayList.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace zenrelin
{
	[Serializable, ProtoContract(Name=@"ResSkillDisplayList")]
	public class ResSkillDisplayList : IExtensible
	{
		private readonly List<ResSkillDisplay> _list = new List<ResSkillDisplay>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<ResSkillDisplay> list
		{
			get { return _list; }
		}
        private IExtension extensionObject;
		/// <summary>
		/// Creates the extension store only when createIfMissing is true; otherwise it may return
		/// null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
    }
    
}
