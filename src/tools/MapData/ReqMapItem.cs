/*
 * Binds each field of one map point to a protobuf-net tag so that ReqMap can store a list of
 * points. A reader matches fields by tag number, so changing a number or reusing one makes
 * existing map files decode into the wrong fields. Fields missing from a file keep their
 * initializer's value, because protobuf-net runs the parameterless constructor before it reads.
 */
using ProtoBuf;

namespace tools.MapData
{
    /// <summary>
    /// One point of a map file: what it is (m_pointType, a PointType value), where it stands, and
    /// the pass and batch it belongs to, plus the settings some kinds of point carry (portal, trap,
    /// trigger, jump, camera).
    /// </summary>
    [ProtoContract(Name = @"ReqMapItem")]
    public class ReqMapItem
    {
        [ProtoMember(1, IsRequired = false, Name = @"m_id", DataFormat = DataFormat.TwosComplement)]
        public int m_id;

        /// <summary>
        /// Stored as a plain int rather than as the PointType enum, so a value the enum lacks still
        /// loads; compare it against PointType values cast to int.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"m_pointType", DataFormat = DataFormat.TwosComplement)]
        public int m_pointType;

        [ProtoMember(3, IsRequired = false, Name = @"m_position", DataFormat = DataFormat.Default)]
        public ReqVector3 m_position = new ReqVector3();

        [ProtoMember(4, IsRequired = false, Name = @"m_rotation", DataFormat = DataFormat.Default)]
        public ReqVector3 m_rotation = new ReqVector3();

        /// <summary>
        /// Defaults to (1, 1, 1) rather than zero, so an item written without a scale loads at unit
        /// size instead of collapsing to nothing.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"m_scale", DataFormat = DataFormat.Default)]
        public ReqVector3 m_scale = new ReqVector3(1f, 1f, 1f);

        [ProtoMember(6, IsRequired = false, Name = @"m_level", DataFormat = DataFormat.TwosComplement)]
        public int m_level;

        [ProtoMember(7, IsRequired = false, Name = @"m_pass", DataFormat = DataFormat.TwosComplement)]
        public int m_pass;

        [ProtoMember(8, IsRequired = false, Name = @"m_batch", DataFormat = DataFormat.TwosComplement)]
        public int m_batch;

        /// <summary>
        /// FixedSize writes the float as four raw bytes, the same way every ReqVector3 component is
        /// written.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name = @"m_areaRedius", DataFormat = DataFormat.FixedSize)]
        public float m_areaRedius;

        /// <summary>1 when the monster talks.</summary>
        [ProtoMember(10, IsRequired = false, Name = @"m_willChat", DataFormat = DataFormat.TwosComplement)]
        public int m_willChat;

        [ProtoMember(11, IsRequired = false, Name = @"m_GameType", DataFormat = DataFormat.TwosComplement)]
        public int m_GameType;

        /// <summary>
        /// Unlike the vector fields, this has no initializer, so it is null on any point whose file
        /// carries no portal settings; check for null before reading it.
        /// </summary>
        [ProtoMember(12, IsRequired = false, Name = @"m_portalData", DataFormat = DataFormat.Default)]
        public CPortalData m_portalData;

        /// <summary>Cut-scene batch of the creature; 0 when it belongs to none.</summary>
        [ProtoMember(13, IsRequired = false, Name = @"m_cutSceneBatch", DataFormat = DataFormat.TwosComplement)]
        public int m_cutSceneBatch;

        [ProtoMember(14, IsRequired = false, Name = @"m_jumpDestPoint", DataFormat = DataFormat.Default)]
        public ReqVector3 m_jumpDestPoint = new ReqVector3();

        [ProtoMember(15, IsRequired = false, Name = @"m_trapType", DataFormat = DataFormat.TwosComplement)]
        public int m_trapType;

        [ProtoMember(16, IsRequired = false, Name = @"m_triggerType", DataFormat = DataFormat.TwosComplement)]
        public int m_triggerType;

        [ProtoMember(17, IsRequired = false, Name = @"m_triggerTime", DataFormat = DataFormat.TwosComplement)]
        public int m_triggerTime;

        [ProtoMember(18, IsRequired = false, Name = @"m_CameraPosition", DataFormat = DataFormat.Default)]
        public ReqVector3 m_CameraPosition = new ReqVector3();

        [ProtoMember(19, IsRequired = false, Name = @"m_CameraEulerAngles", DataFormat = DataFormat.Default)]
        public ReqVector3 m_CameraEulerAngles = new ReqVector3();
    }
}
