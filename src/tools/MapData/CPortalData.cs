using ProtoBuf;

namespace tools.MapData
{
    /// <summary>
    /// Portal settings of a portal point in a map file: its id, the portal it leads to and where the
    /// player lands (CPortal.Init reads it).
    /// </summary>
    [ProtoContract(Name = @"CPortalData")]
    public class CPortalData
    {
        [ProtoMember(1, IsRequired = false, Name = @"m_id", DataFormat = DataFormat.TwosComplement)]
        public int m_id;

        [ProtoMember(2, IsRequired = false, Name = @"m_toPortalID", DataFormat = DataFormat.TwosComplement)]
        public int m_toPortalID;

        [ProtoMember(3, IsRequired = false, Name = @"m_hasPortalTarget", DataFormat = DataFormat.Default)]
        public bool m_hasPortalTarget;

        [ProtoMember(4, IsRequired = false, Name = @"m_needShowUIAnim", DataFormat = DataFormat.Default)]
        public bool m_needShowUIAnim;

        [ProtoMember(5, IsRequired = false, Name = @"m_portalPos", DataFormat = DataFormat.Default)]
        public ReqVector3 m_portalPos;

        [ProtoMember(6, IsRequired = false, Name = @"m_portalRot", DataFormat = DataFormat.Default)]
        public ReqVector3 m_portalRot;
    }
}
