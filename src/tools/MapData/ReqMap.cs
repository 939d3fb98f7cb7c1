using System.Collections.Generic;
using ProtoBuf;

namespace tools.MapData
{
    /// <summary>
    /// A map file: the kind of battle it runs (m_GameType, a GameType value), all its points, the
    /// camera placement, the plots it plays and the monster refresh interval.
    /// </summary>
    [ProtoContract(Name = @"ReqMap")]
    public class ReqMap
    {
        [ProtoMember(1, IsRequired = false, Name = @"m_GameType", DataFormat = DataFormat.TwosComplement)]
        public int m_GameType;

        [ProtoMember(2, Name = @"m_mapItemList", DataFormat = DataFormat.Default)]
        public List<ReqMapItem> m_mapItemList = new List<ReqMapItem>();

        [ProtoMember(3, IsRequired = false, Name = @"m_CameraPosition", DataFormat = DataFormat.Default)]
        public ReqVector3 m_CameraPosition = new ReqVector3();

        [ProtoMember(4, IsRequired = false, Name = @"m_CameraEulerAngles", DataFormat = DataFormat.Default)]
        public ReqVector3 m_CameraEulerAngles = new ReqVector3();

        /// <summary>In a blood battle, whether the doors stay as in a normal level.</summary>
        [ProtoMember(5, IsRequired = false, Name = @"m_doorNormalWhenbloodGameType", DataFormat = DataFormat.Default)]
        public bool m_doorNormalWhenbloodGameType;

        [ProtoMember(6, Name = @"m_plotID", DataFormat = DataFormat.TwosComplement)]
        public List<int> m_plotID = new List<int>();

        /// <summary>Seconds between two monster refreshes.</summary>
        [ProtoMember(7, IsRequired = false, Name = @"m_refreshMonsterInterval", DataFormat = DataFormat.FixedSize)]
        public float m_refreshMonsterInterval = 30f;
    }
}
