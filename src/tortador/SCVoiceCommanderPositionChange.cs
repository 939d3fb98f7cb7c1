/*
 * A protobuf-net message carrying a repeated VoiceCommanderMember list at tag 1, the same shape as
 * SCVoiceCommanderList.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"SCVoiceCommanderPositionChange")]
	public class SCVoiceCommanderPositionChange : IExtensible
	{
		public SCVoiceCommanderPositionChange() {}
			
		/// <summary>
		/// The list is readonly and filled in place on read, so a reused instance keeps its earlier
		/// members and gains the new ones.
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
