/*
 * Holds a win score and a tie score keyed by a ResGuideBattleScoreID of round and job, as required
 * protobuf fields 1 to 3.
 */
namespace zenrelin
{   
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name = "ResGuideBattleScore")]
	public class ResGuideBattleScore : ProtoBuf.IExtensible {
		/// <summary>
		/// Stays null on a new instance, whereas the two scores start at 0 through their EvalueInit
		/// wrappers.
		/// </summary>
		private ResGuideBattleScoreID _ID;
		private ProtoBuf.IExtension extensionObject;
		private EvalueInit _win_score = new EvalueInit(0);
		private EvalueInit _tie_score = new EvalueInit(0);

		public ResGuideBattleScore()
		{
		}

		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = ProtoBuf.DataFormat.Default)]
		public ResGuideBattleScoreID ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		/// <summary>
		/// Stored as varints via TwosComplement, so each negative score costs ten bytes.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "win_score", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int win_score
		{
			get { return _win_score.m_value; }
			set { _win_score.m_value = value; }
		}

		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = "tie_score", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int tie_score
		{
			get { return _tie_score.m_value; }
			set { _tie_score.m_value = value; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
