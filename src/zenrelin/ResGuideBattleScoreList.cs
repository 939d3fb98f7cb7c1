/*
 * Carries all ResGuideBattleScore entries as repeated protobuf field 1.
 */
namespace zenrelin
{   
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name = "ResGuideBattleScoreList")]
	public class ResGuideBattleScoreList : ProtoBuf.IExtensible {
		private ProtoBuf.IExtension extensionObject;
		private readonly System.Collections.Generic.List<ResGuideBattleScore> _list = new System.Collections.Generic.List<ResGuideBattleScore>();

		public ResGuideBattleScoreList()
		{
		}

		/// <summary>
		/// Field 1 is not marked required. An empty list writes nothing, and reading data without
		/// field 1 leaves the list empty rather than null.
		/// </summary>
		[ProtoBuf.ProtoMember(1, Name = "list", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<ResGuideBattleScore> list
		{
			get { return _list; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
