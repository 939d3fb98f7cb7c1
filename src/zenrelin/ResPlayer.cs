/*
 * Defines the protobuf-net record ResPlayer: eleven required int stats for one player entry, from
 * ID and exp through combat values to maxanger and moveSpeed. Each stat lives in the m_value of
 * its own EvalueInit holder, set to 0 at construction. Properties pass values straight through,
 * except attack, whose getter scales the stored number.
 */
using System;
using ProtoBuf;
namespace zenrelin
{
	[Serializable, ProtoContract(Name=@"ResPlayer")]
	public class ResPlayer : IExtensible
	{
        private EvalueInit _ID = new EvalueInit(0);
		/// <summary>
		/// IsRequired writes the field even when it is 0; TwosComplement is a plain varint, so
		/// negative values cost ten bytes on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        private EvalueInit _exp = new EvalueInit(0);
        [ProtoMember(2, IsRequired = true, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
		public int exp
		{
            get { return _exp.m_value; }
            set { _exp.m_value = value; }
        }
        private EvalueInit _maxHP = new EvalueInit(0);
        [ProtoMember(3, IsRequired = true, Name=@"maxHP", DataFormat = DataFormat.TwosComplement)]
		public int maxHP
		{
            get { return _maxHP.m_value; }
            set { _maxHP.m_value = value; }
        }
        private EvalueInit _attack = new EvalueInit(0);
        [ProtoMember(4, IsRequired = true, Name = @"attack", DataFormat = DataFormat.TwosComplement)]
		public int attack
		{
            // Stores the raw value but reads back three times it: setting 7 reads 21. Protobuf-net
            // reads through this getter when serializing, so field 4 carries the tripled number,
            // and a stored value above 715827882 wraps in the default unchecked context.
            get { return _attack.m_value * 3; }
            set { _attack.m_value = value; }
        }
        private EvalueInit _defense = new EvalueInit(0);
        /// <summary>
        /// Tag 5 is unused, so defense is tag 6; the tags must stay as they are or stored data will
        /// decode into the wrong stats.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name=@"defense", DataFormat = DataFormat.TwosComplement)]
		public int defense
		{
            get { return _defense.m_value; }
            set { _defense.m_value = value; }
        }
        private EvalueInit _magicDefense = new EvalueInit(0);
        [ProtoMember(7, IsRequired = true, Name=@"magicDefense", DataFormat = DataFormat.TwosComplement)]
		public int magicDefense
		{
            get { return _magicDefense.m_value; }
            set { _magicDefense.m_value = value; }
        }
        private EvalueInit _hit = new EvalueInit(0);
        [ProtoMember(8, IsRequired = true, Name = @"hit", DataFormat = DataFormat.TwosComplement)]
		public int hit
		{
            get { return _hit.m_value; }
            set { _hit.m_value = value; }
        }
        private EvalueInit _dodge = new EvalueInit(0);
        [ProtoMember(9, IsRequired = true, Name = @"dodge", DataFormat = DataFormat.TwosComplement)]
		public int dodge
		{
            get { return _dodge.m_value; }
            set { _dodge.m_value = value; }
        }
        private EvalueInit _crit = new EvalueInit(0);
        [ProtoMember(10, IsRequired = true, Name = @"crit", DataFormat = DataFormat.TwosComplement)]
		public int crit
		{
            get { return _crit.m_value; }
            set { _crit.m_value = value; }
        }
        private EvalueInit _maxanger = new EvalueInit(0);
        [ProtoMember(11, IsRequired = true, Name=@"maxanger", DataFormat = DataFormat.TwosComplement)]
		public int maxanger
		{
            get { return _maxanger.m_value; }
            set { _maxanger.m_value = value; }
        }
        private EvalueInit _moveSpeed = new EvalueInit(0);
        [ProtoMember(12, IsRequired = true, Name = @"moveSpeed", DataFormat = DataFormat.TwosComplement)]
		public int moveSpeed
		{
            get { return _moveSpeed.m_value; }
            set { _moveSpeed.m_value = value; }
        }
        /// <summary>
        /// Holds fields no member maps, such as anything sent under tag 5, so they survive a read
        /// and write.
        /// </summary>
        private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
    }
    
}
