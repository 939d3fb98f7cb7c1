/*
 * Prize entry for a rank-and-type key, with a list of PrizeItem awards and a title, mapped to
 * protobuf fields 1 to 3.
 */
namespace zenrelin
{   
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name = "ResGuildWarPrizet")]
	public class ResGuildWarPrizet : ProtoBuf.IExtensible {
		private GuildWarPrizetID _ID;
		private string _title;
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// The list is getter-only, so protobuf-net fills it in place and award items are added
		/// with award.Add rather than by assignment.
		/// </summary>
		private readonly System.Collections.Generic.List<PrizeItem> _award = new System.Collections.Generic.List<PrizeItem>();

		public ResGuildWarPrizet()
		{
		}

		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = ProtoBuf.DataFormat.Default)]
		public GuildWarPrizetID ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		[ProtoBuf.ProtoMember(2, Name = "award", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<PrizeItem> award
		{
			get { return _award; }
		}

		/// <summary>
		/// Tag 3 is declared after the award list. Wire identity comes from the tag, not the
		/// position.
		/// </summary>
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = "title", DataFormat = ProtoBuf.DataFormat.Default)]
		public string title
		{
			get { return _title; }
			set { _title = value; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
