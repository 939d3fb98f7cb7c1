/*
 * A protobuf-net message wrapping a repeated list of AreaBossSyncHP records under tag 1.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"SCAreaBossSyncHP")]
	public class SCAreaBossSyncHP : IExtensible
	{
		public SCAreaBossSyncHP() {}
			
		/// <summary>
		/// The list is get-only and created once, so protobuf-net appends decoded items into it. An
		/// empty list writes nothing for tag 1.
		/// </summary>
		private readonly List<AreaBossSyncHP> _hps = new List<AreaBossSyncHP>();
		[ProtoMember(1, Name = @"hps", DataFormat = DataFormat.Default)]
		public List<AreaBossSyncHP> hps
		{
			get { return _hps; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
