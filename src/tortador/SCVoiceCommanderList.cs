/*
 * A protobuf-net message with one repeated list of VoiceCommanderMember at tag 1.
 * SCVoiceCommanderPositionChange has the same layout, so their bytes are interchangeable.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"SCVoiceCommanderList")]
	public class SCVoiceCommanderList : IExtensible
	{
		public SCVoiceCommanderList() {}
			
		/// <summary>
		/// The list is never null, and an empty list is sent as no tag 1 entries at all.
		/// </summary>
		private readonly List<VoiceCommanderMember> _commander_member_list = new List<VoiceCommanderMember>();
		[ProtoMember(1, Name = @"commander_member_list", DataFormat = DataFormat.Default)]
		public List<VoiceCommanderMember> commander_member_list
		{
			get { return _commander_member_list; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
