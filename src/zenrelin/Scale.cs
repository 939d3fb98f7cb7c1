/*
 * Defines the protobuf-net record Scale with three required int components, X, Y and Z, each kept
 * in the m_value of its own EvalueInit holder starting at 0. Being ints, they hold whole numbers
 * only.
 */
using System;
using ProtoBuf;
namespace zenrelin
{
	[Serializable, ProtoContract(Name=@"Scale")]
	public class Scale : IExtensible
	{
        private EvalueInit _X = new EvalueInit(0);
		/// <summary>
		/// Tags 1 to 3 fix the wire order X, Y, Z; IsRequired writes each one even when it is 0.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"X", DataFormat = DataFormat.TwosComplement)]
		public int X
		{
            get { return _X.m_value; }
            set { _X.m_value = value; }
        }
        private EvalueInit _Y = new EvalueInit(0);
        [ProtoMember(2, IsRequired = true, Name=@"Y", DataFormat = DataFormat.TwosComplement)]
		public int Y
		{
            get { return _Y.m_value; }
            set { _Y.m_value = value; }
        }
        private EvalueInit _Z = new EvalueInit(0);
        [ProtoMember(3, IsRequired = true, Name=@"Z", DataFormat = DataFormat.TwosComplement)]
		public int Z
		{
            get { return _Z.m_value; }
            set { _Z.m_value = value; }
        }
        private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
    }
    
}
