/*
 * Reward entry inside a ResTower that pairs an id with a number as required protobuf fields 1 and
 * 2. Both values live in EvalueInit wrappers that begin at 0.
 */
namespace zenrelin
{   
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name = "ResTowerReward")]
	public class ResTowerReward : ProtoBuf.IExtensible {
		private ProtoBuf.IExtension extensionObject;
		private EvalueInit _id = new EvalueInit(0);
		private EvalueInit _number = new EvalueInit(0);

		public ResTowerReward()
		{
		}

		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id.m_value; }
			set { _id.m_value = value; }
		}

		/// <summary>
		/// Shares its layout with ResTowerMonster but is a separate contract type, so neither of
		/// the tower's two lists can hold the other's entries.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "number", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int number
		{
			get { return _number.m_value; }
			set { _number.m_value = value; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
