using ProtoBuf;

namespace tools.MapData
{
    /// <summary>
    /// A point or an angle stored in a map file (Vector3Util.Vector3 turns it into a UnityEngine.Vector3).
    /// </summary>
    [ProtoContract(Name = @"ReqVector3")]
    public class ReqVector3
    {
        [ProtoMember(1, IsRequired = false, Name = @"x", DataFormat = DataFormat.FixedSize)]
        public float x;

        [ProtoMember(2, IsRequired = false, Name = @"y", DataFormat = DataFormat.FixedSize)]
        public float y;

        [ProtoMember(3, IsRequired = false, Name = @"z", DataFormat = DataFormat.FixedSize)]
        public float z;

        public ReqVector3()
        {
        }

        public ReqVector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}
