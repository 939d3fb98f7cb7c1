/*
 * Describes one protobuf-net record, ResLevelCorrect, of five required int fields: an ID, a
 * coefficient and three additions for monster HP, monster attack and CarDamage. Each value sits in
 * the m_value of its own EvalueInit holder, which the properties read and write directly.
 */
using System;
using ProtoBuf;
namespace zenrelin
{
	[Serializable, ProtoContract(Name=@"ResLevelCorrect")]
	public class ResLevelCorrect : IExtensible
	{
        /// <summary>
        /// Every holder starts from EvalueInit(0), so an unset field reads 0.
        /// </summary>
        private EvalueInit _ID = new EvalueInit(0);
		/// <summary>
		/// IsRequired makes protobuf-net write the field even when it is 0; TwosComplement encodes
		/// a plain varint, so a negative value takes ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        private EvalueInit _coef = new EvalueInit(0);
        [ProtoMember(2, IsRequired = true, Name=@"coef", DataFormat = DataFormat.TwosComplement)]
		public int coef
		{
            get { return _coef.m_value; }
            set { _coef.m_value = value; }
        }
        private EvalueInit _monsterHpAdd = new EvalueInit(0);
        [ProtoMember(3, IsRequired = true, Name=@"monsterHpAdd", DataFormat = DataFormat.TwosComplement)]
		public int monsterHpAdd
		{
            get { return _monsterHpAdd.m_value; }
            set { _monsterHpAdd.m_value = value; }
        }
        private EvalueInit _monsterAtkAdd = new EvalueInit(0);
        [ProtoMember(4, IsRequired = true, Name=@"monsterAtkAdd", DataFormat = DataFormat.TwosComplement)]
		public int monsterAtkAdd
		{
            get { return _monsterAtkAdd.m_value; }
            set { _monsterAtkAdd.m_value = value; }
        }
        private EvalueInit _CarDamageAdd = new EvalueInit(0);
        [ProtoMember(5, IsRequired = true, Name=@"CarDamageAdd", DataFormat = DataFormat.TwosComplement)]
		public int CarDamageAdd
		{
            get { return _CarDamageAdd.m_value; }
            set { _CarDamageAdd.m_value = value; }
        }
        private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
    }
    
}
