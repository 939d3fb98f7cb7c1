/*
 * Round-and-job key for ResGuideBattleScore, serialized as required int fields 1 and 2. Both
 * values live in EvalueInit wrappers that start at 0.
 */
namespace zenrelin
{   
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name = "ResGuideBattleScoreID")]
	public class ResGuideBattleScoreID : ProtoBuf.IExtensible {
		private ProtoBuf.IExtension extensionObject;
		private EvalueInit _round = new EvalueInit(0);
		private EvalueInit _job = new EvalueInit(0);

		/// <summary>
		/// protobuf-net builds the object here, then round and job are set through the property
		/// setters. Those setters only change each wrapper's m_value.
		/// </summary>
		public ResGuideBattleScoreID()
		{
		}

		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "round", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int round
		{
			get { return _round.m_value; }
			set { _round.m_value = value; }
		}

		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "job", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int job
		{
			get { return _job.m_value; }
			set { _job.m_value = value; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
