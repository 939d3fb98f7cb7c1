/*
 * Holds one record made of a nested GoStrongerID key, four text fields and an integer openLevelID,
 * mapped to required protobuf fields 1 to 6 through protobuf-net attributes. The integer sits
 * inside an EvalueInit wrapper and is reached through its m_value. The key and the strings are
 * plain references that stay null until they are set or deserialized.
 */
namespace zenrelin
{   
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name = "GoStronger")]
	public class GoStronger : ProtoBuf.IExtensible {
		private GoStrongerID _ID;
		private string _systitle;
		private string _title;
		private string _describe;
		private string _icon;
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// The wrapper starts at 0, so openLevelID reads 0 on a fresh instance. The setter changes
		/// m_value in place and never replaces the wrapper.
		/// </summary>
		private EvalueInit _openLevelID = new EvalueInit(0);

		public GoStronger()
		{
		}

		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = ProtoBuf.DataFormat.Default)]
		public GoStrongerID ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "systitle", DataFormat = ProtoBuf.DataFormat.Default)]
		public string systitle
		{
			get { return _systitle; }
			set { _systitle = value; }
		}

		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = "title", DataFormat = ProtoBuf.DataFormat.Default)]
		public string title
		{
			get { return _title; }
			set { _title = value; }
		}

		[ProtoBuf.ProtoMember(4, IsRequired = true, Name = "describe", DataFormat = ProtoBuf.DataFormat.Default)]
		public string describe
		{
			get { return _describe; }
			set { _describe = value; }
		}

		[ProtoBuf.ProtoMember(5, IsRequired = true, Name = "icon", DataFormat = ProtoBuf.DataFormat.Default)]
		public string icon
		{
			get { return _icon; }
			set { _icon = value; }
		}

		[ProtoBuf.ProtoMember(6, IsRequired = true, Name = "openLevelID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int openLevelID
		{
			get { return _openLevelID.m_value; }
			set { _openLevelID.m_value = value; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// Unknown tags read from a stream are kept in extensionObject, which is created only
			// when needed. This lets them survive a read followed by a rewrite.
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
