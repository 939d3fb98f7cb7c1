/*
 * Key for a ResGuildWarPrizet record made of rank (field 1) and type (field 2). Both ints live in
 * EvalueInit wrappers initialised to 0, so an unset key reads as rank 0, type 0.
 */
namespace zenrelin
{   
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name = "GuildWarPrizetID")]
	public class GuildWarPrizetID : ProtoBuf.IExtensible {
		private ProtoBuf.IExtension extensionObject;
		private EvalueInit _rank = new EvalueInit(0);
		private EvalueInit _type = new EvalueInit(0);

		public GuildWarPrizetID()
		{
		}

		/// <summary>
		/// Both tags are marked required, so protobuf-net writes them even when they hold 0.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "rank", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int rank
		{
			get { return _rank.m_value; }
			set { _rank.m_value = value; }
		}

		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type.m_value; }
			set { _type.m_value = value; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
