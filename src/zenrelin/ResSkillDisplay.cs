/*
 * Defines protobuf-net contracts for skill display data, battle sound lists and damage entries, so
 * a serializer can read and write each record by tag number. The larger records hold the smaller
 * ones: ResSkillDisplay holds lists of ResSkillWeaponAnims, ResSkillCallEnemy and
 * ResIngoneCollider, ResBattleSoundList holds ResBattleSound entries that each hold
 * ResProfessionSound entries, and ResDamage holds lists of ResDamageCoef and ResDamageBuff. Each
 * scalar int is kept in the m_value of an EvalueInit rather than in a plain field. Several int
 * lists are handed out through an EvalueListInt that is built from the raw list on the first read
 * that finds items. Every class keeps fields it does not recognise in its own extension object.
 */
#pragma warning disable 1591, 0612, 3021
namespace zenrelin
{
	/// <summary>
	/// Element type of ResSkillDisplay.WeaponAnims (tag 17). It has two required ints, each kept in
	/// its own EvalueInit, so the property bodies read and write m_value instead of an int field.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSkillWeaponAnims")]
	public class ResSkillWeaponAnims : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Holds wire fields that match no member of this class. protobuf-net reaches it only
		/// through GetExtensionObject, so it stays null until an unknown field is read or an
		/// extension is asked for with createIfMissing set.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Created with the instance and never replaced. Only its m_value changes, through the Id
        /// setter.
        /// </summary>
        private EvalueInit _Id = new EvalueInit(0);
		/// <summary>
		/// The tag, not the property name, is what goes on the wire. IsRequired makes protobuf-net
		/// write the value even when it is 0. TwosComplement encodes it as a plain varint, so a
		/// negative value takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Id
		{
			get { return _Id.m_value; }
			set { _Id.m_value = value; }
		}
        private EvalueInit _IsRepeat = new EvalueInit(0);
		/// <summary>
		/// Renaming IsRepeat leaves stored data readable, but changing tag 2 breaks reading of data
		/// written under the old tag.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"IsRepeat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int IsRepeat
		{
			get { return _IsRepeat.m_value; }
			set { _IsRepeat.m_value = value; }
		}

        /// <summary>
        /// Explicit IExtensible implementation. The field is passed by ref so that
        /// Extensible.GetExtensionObject can store a newly created extension back into
        /// extensionObject when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Element type of ResSkillDisplay.CallEnemy (tag 18): six required ints at tags 1 to 6, each
	/// in its own EvalueInit.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSkillCallEnemy")]
	public class ResSkillCallEnemy : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
        private EvalueInit _id = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id.m_value; }
			set { _id.m_value = value; }
		}
        private EvalueInit _type = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type.m_value; }
			set { _type.m_value = value; }
		}
        /// <summary>
        /// startTime, duration, startPos and maxNum are stored exactly as given. No range or
        /// ordering is enforced here, so consumers must handle zero or negative values themselves.
        /// </summary>
        private EvalueInit _startTime = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int startTime
		{
			get { return _startTime.m_value; }
			set { _startTime.m_value = value; }
		}
        private EvalueInit _duration = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int duration
		{
			get { return _duration.m_value; }
			set { _duration.m_value = value; }
		}
        private EvalueInit _startPos = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"startPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int startPos
		{
			get { return _startPos.m_value; }
			set { _startPos.m_value = value; }
		}
        private EvalueInit _maxNum = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"maxNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int maxNum
		{
			get { return _maxNum.m_value; }
			set { _maxNum.m_value = value; }
		}

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Interval record shared by ResSkillDisplay.IngoneCollider (tag 21) and PVPIngoneCollider (tag
	/// 22). A change to its tags or types alters the wire shape of both lists.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResIngoneCollider")]
	public class ResIngoneCollider : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
        private EvalueInit _startTime = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int startTime
		{
			get { return _startTime.m_value; }
			set { _startTime.m_value = value; }
		}
        /// <summary>
        /// endTime is not checked against startTime, so an entry whose endTime is below its
        /// startTime is kept as it is.
        /// </summary>
        private EvalueInit _endTime = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int endTime
		{
			get { return _endTime.m_value; }
			set { _endTime.m_value = value; }
		}

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Display record for one skill, keyed by ID. It mixes one required scalar, one nested record,
	/// lists of nested records, and int lists read through EvalueListInt. The list properties have
	/// no setter: each collection is created with the instance and filled in place, which is how
	/// protobuf-net fills get-only list members.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSkillDisplay")]
	public class ResSkillDisplay : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
        private EvalueInit _ID = new EvalueInit(0);
		/// <summary>
		/// The only required scalar in this record. The collections that follow are optional, and a
		/// tag missing from the stream just leaves its list empty.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}
        /// <summary>
        /// Raw storage for tag 2. It is readonly, so the reference never changes, and anything
        /// appended while it is empty goes straight into this list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _HardTime = new global::System.Collections.Generic.List<int>();
		/// <summary>
		/// Repeated members carry no IsRequired. An empty list writes nothing, and reading back
		/// gives an empty list, not null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"HardTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> HardTime
		{
            get
            {
                // While the raw list is empty it is handed out directly. An append through the
                // property, such as the serializer filling a get-only list, therefore lands in
                // _HardTime itself.
                if (_HardTime.Count == 0)
                {
                   return _HardTime;
                }
                // Builds the wrapper the first time a read finds items in _HardTime, and rebuilds
                // it whenever its m_value is empty while _HardTime is not. Example: after 100 and
                // 250 are loaded, the first read creates the EvalueListInt from those two values,
                // and later reads reuse it.
                if (_HardTimeEvalue.m_value.Count == 0)
                {
                    _HardTimeEvalue = new EvalueListInt(_HardTime);
                }
                // Once the wrapper exists, callers get its m_value rather than _HardTime. Whether
                // later edits through the returned list also reach _HardTime depends on how
                // EvalueListInt holds the values.
                return _HardTimeEvalue.m_value;
            }
		} 
        /// <summary>
        /// The getter reads m_value.Count on this field before it could replace it, so it must hold
        /// an instance whenever HardTime is read with items present.
        /// </summary>
        private EvalueListInt _HardTimeEvalue = new EvalueListInt();

        private readonly global::System.Collections.Generic.List<int> _InputTime = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(3, Name=@"InputTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> InputTime
		{
            get
            {
                // Same two-stage read as HardTime, applied to tag 3: the raw list while it is
                // empty, the lazily built EvalueListInt afterwards.
                if (_InputTime.Count == 0)
                {
                   return _InputTime;
                }
                if (_InputTimeEvalue.m_value.Count == 0)
                {
                    _InputTimeEvalue = new EvalueListInt(_InputTime);
                }
                return _InputTimeEvalue.m_value;
            }
		} 
        private EvalueListInt _InputTimeEvalue = new EvalueListInt();

        /// <summary>
        /// Lists of nested records have no wrapper, and the getter always returns this one
        /// instance. Callers and the serializer share it, so a Clear here empties the record's
        /// data.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResEffect> _Effect = new global::System.Collections.Generic.List<ResEffect>();
		[global::ProtoBuf.ProtoMember(4, Name=@"Effect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResEffect> Effect
		{
			get { return _Effect; }
		}

        private readonly global::System.Collections.Generic.List<ResSound> _Sound = new global::System.Collections.Generic.List<ResSound>();
		[global::ProtoBuf.ProtoMember(5, Name=@"Sound", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResSound> Sound
		{
			get { return _Sound; }
		}

        private readonly global::System.Collections.Generic.List<ResAttackInfo> _Attack = new global::System.Collections.Generic.List<ResAttackInfo>();
		[global::ProtoBuf.ProtoMember(6, Name=@"Attack", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResAttackInfo> Attack
		{
			get { return _Attack; }
		}

        private readonly global::System.Collections.Generic.List<ResShakeCamera> _ShakeCamera = new global::System.Collections.Generic.List<ResShakeCamera>();
		[global::ProtoBuf.ProtoMember(7, Name=@"ShakeCamera", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResShakeCamera> ShakeCamera
		{
			get { return _ShakeCamera; }
		}

        /// <summary>
        /// Tag 8 uses the same empty-then-wrapped read as HardTime. Append before the first
        /// non-empty read if the items should land in the raw list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _SuperArmorTime = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(8, Name=@"SuperArmorTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> SuperArmorTime
		{
            get
            {
                // If _SuperArmorTime is empty, this returns it directly.
                if (_SuperArmorTime.Count == 0)
                {
                   return _SuperArmorTime;
                }
                if (_SuperArmorTimeEvalue.m_value.Count == 0)
                {
                    _SuperArmorTimeEvalue = new EvalueListInt(_SuperArmorTime);
                }
                return _SuperArmorTimeEvalue.m_value;
            }
		} 
        private EvalueListInt _SuperArmorTimeEvalue = new EvalueListInt();

        /// <summary>
        /// Unlike the lists, this nested record has a setter and starts null. It stays null until
        /// it is assigned or read from the stream, so readers must check it before use.
        /// </summary>
        private ResSkillDisplayBulletTime _BulletTime;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"BulletTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ResSkillDisplayBulletTime BulletTime
        {
            get { return _BulletTime; }
            set { _BulletTime = value; }
        }

        /// <summary>
        /// Tags 10 to 13 are lists of nested records, each created empty with the instance.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResSkillDisplayCameraMove> _CameraMove = new global::System.Collections.Generic.List<ResSkillDisplayCameraMove>();
		[global::ProtoBuf.ProtoMember(10, Name=@"CameraMove", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResSkillDisplayCameraMove> CameraMove
		{
			get { return _CameraMove; }
		}

        private readonly global::System.Collections.Generic.List<ResSkillDisplayWeaponAnim> _WeaponAnim = new global::System.Collections.Generic.List<ResSkillDisplayWeaponAnim>();
		[global::ProtoBuf.ProtoMember(11, Name=@"WeaponAnim", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResSkillDisplayWeaponAnim> WeaponAnim
		{
			get { return _WeaponAnim; }
		}

        private readonly global::System.Collections.Generic.List<ResSkillMeshDisappear> _MeshDisappear = new global::System.Collections.Generic.List<ResSkillMeshDisappear>();
		[global::ProtoBuf.ProtoMember(12, Name=@"MeshDisappear", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResSkillMeshDisappear> MeshDisappear
		{
			get { return _MeshDisappear; }
		}

        private readonly global::System.Collections.Generic.List<ResSkillSceneDisappear> _SceneDisappear = new global::System.Collections.Generic.List<ResSkillSceneDisappear>();
		[global::ProtoBuf.ProtoMember(13, Name=@"SceneDisappear", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResSkillSceneDisappear> SceneDisappear
		{
			get { return _SceneDisappear; }
		}

        /// <summary>
        /// Tag 14 uses the same lazy EvalueListInt read as the other int lists.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _BuffId = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(14, Name=@"BuffId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> BuffId
		{
            get
            {
                if (_BuffId.Count == 0)
                {
                   return _BuffId;
                }
                if (_BuffIdEvalue.m_value.Count == 0)
                {
                    // Rebuilt from _BuffId whenever the wrapper's m_value is empty while _BuffId
                    // has items.
                    _BuffIdEvalue = new EvalueListInt(_BuffId);
                }
                return _BuffIdEvalue.m_value;
            }
		} 
        private EvalueListInt _BuffIdEvalue = new EvalueListInt();

        /// <summary>
        /// Tags 15 and 16 hold nested records, returned as the same list instance on every read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResSkillWarning> _Warning = new global::System.Collections.Generic.List<ResSkillWarning>();
		[global::ProtoBuf.ProtoMember(15, Name=@"Warning", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResSkillWarning> Warning
		{
			get { return _Warning; }
		}

        private readonly global::System.Collections.Generic.List<ResSkillPositionMove> _PositionMove = new global::System.Collections.Generic.List<ResSkillPositionMove>();
		[global::ProtoBuf.ProtoMember(16, Name=@"PositionMove", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResSkillPositionMove> PositionMove
		{
			get { return _PositionMove; }
		}

        /// <summary>
        /// Tag 17 holds ResSkillWeaponAnims entries from this file. It is separate from the
        /// WeaponAnim list at tag 11, which uses ResSkillDisplayWeaponAnim.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResSkillWeaponAnims> _WeaponAnims = new global::System.Collections.Generic.List<ResSkillWeaponAnims>();
		[global::ProtoBuf.ProtoMember(17, Name=@"WeaponAnims", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResSkillWeaponAnims> WeaponAnims
		{
			get { return _WeaponAnims; }
		}

        /// <summary>
        /// Tag 18 holds ResSkillCallEnemy entries, each with its own six required ints.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResSkillCallEnemy> _CallEnemy = new global::System.Collections.Generic.List<ResSkillCallEnemy>();
		[global::ProtoBuf.ProtoMember(18, Name=@"CallEnemy", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResSkillCallEnemy> CallEnemy
		{
			get { return _CallEnemy; }
		}

        /// <summary>
        /// Tags 19 and 20 repeat the SuperArmorTime pattern, with separate raw lists and separate
        /// wrappers, so filling one has no effect on the other.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _PVPSuperArmorTime = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(19, Name=@"PVPSuperArmorTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> PVPSuperArmorTime
		{
            get
            {
                if (_PVPSuperArmorTime.Count == 0)
                {
                   return _PVPSuperArmorTime;
                }
                if (_PVPSuperArmorTimeEvalue.m_value.Count == 0)
                {
                    // Built only after _PVPSuperArmorTime has items and the wrapper's m_value is
                    // still empty.
                    _PVPSuperArmorTimeEvalue = new EvalueListInt(_PVPSuperArmorTime);
                }
                return _PVPSuperArmorTimeEvalue.m_value;
            }
		} 
        private EvalueListInt _PVPSuperArmorTimeEvalue = new EvalueListInt();

        private readonly global::System.Collections.Generic.List<int> _KPVPSuperArmorTime = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(20, Name=@"KPVPSuperArmorTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> KPVPSuperArmorTime
		{
            get
            {
                if (_KPVPSuperArmorTime.Count == 0)
                {
                   return _KPVPSuperArmorTime;
                }
                if (_KPVPSuperArmorTimeEvalue.m_value.Count == 0)
                {
                    // Same lazy build for tag 20, kept in _KPVPSuperArmorTimeEvalue.
                    _KPVPSuperArmorTimeEvalue = new EvalueListInt(_KPVPSuperArmorTime);
                }
                return _KPVPSuperArmorTimeEvalue.m_value;
            }
		} 
        private EvalueListInt _KPVPSuperArmorTimeEvalue = new EvalueListInt();

        /// <summary>
        /// Tags 21 and 22 use the same element type but are separate lists, so an entry added to
        /// one does not appear in the other.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResIngoneCollider> _IngoneCollider = new global::System.Collections.Generic.List<ResIngoneCollider>();
		[global::ProtoBuf.ProtoMember(21, Name=@"IngoneCollider", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResIngoneCollider> IngoneCollider
		{
			get { return _IngoneCollider; }
		}

        private readonly global::System.Collections.Generic.List<ResIngoneCollider> _PVPIngoneCollider = new global::System.Collections.Generic.List<ResIngoneCollider>();
		[global::ProtoBuf.ProtoMember(22, Name=@"PVPIngoneCollider", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResIngoneCollider> PVPIngoneCollider
		{
			get { return _PVPIngoneCollider; }
		}
        /// <summary>
        /// Unknown tags read into this record are kept here, so writing the record back out can
        /// include them.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Wraps one repeated string list (tag 1) so that ResBattleSound.profession can hold a list of
	/// string lists. Strings are stored as given, and an empty list writes nothing.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResProfessionSound")]
	public class ResProfessionSound : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;

		private readonly global::System.Collections.Generic.List<string> _sound = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(1, Name=@"sound", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> sound
		{
			get { return _sound; }
		}
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Sound entry keyed by ID, with a list of ResProfessionSound entries and a required PlayRate
	/// int.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBattleSound")]
	public class ResBattleSound : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
        private EvalueInit _ID = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}
        /// <summary>
        /// Returned as the same list instance on every read. Its entries are added in place, since
        /// there is no setter.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResProfessionSound> _profession = new global::System.Collections.Generic.List<ResProfessionSound>();
		[global::ProtoBuf.ProtoMember(2, Name=@"profession", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResProfessionSound> profession
		{
			get { return _profession; }
		}
        /// <summary>
        /// PlayRate is stored as given. No range is enforced here, so 0 and negative values are
        /// kept.
        /// </summary>
        private EvalueInit _PlayRate = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"PlayRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int PlayRate
		{
			get { return _PlayRate.m_value; }
			set { _PlayRate.m_value = value; }
		}

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Container whose only member is the list of ResBattleSound entries at tag 1. Deserializing
	/// one of these records fills that list in place.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBattleSoundList")]
	public class ResBattleSoundList : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;

		private readonly global::System.Collections.Generic.List<ResBattleSound> _list = new global::System.Collections.Generic.List<ResBattleSound>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResBattleSound> list
		{
			get { return _list; }
		}
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


    /// <summary>
    /// Pairs a required formula int with a coefficient list. It is the element type of
    /// ResDamage.param (tag 5).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResDamageCoef")]
    public class ResDamageCoef : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private EvalueInit _formula = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"formula", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int formula
        {
            get { return _formula.m_value; }
            set { _formula.m_value = value; }
        }
        /// <summary>
        /// Raw coefficient storage. While it is empty, the coef getter returns this list itself.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _coef = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name = @"coef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> coef
        {
            get
            {
                if (_coef.Count == 0)
                {
                    return _coef;
                }
                // Builds the EvalueListInt from _coef on the first read that finds items, and
                // again whenever the wrapper's m_value has become empty.
                if (_coefEvalue.m_value.Count == 0)
                {
                    _coefEvalue = new EvalueListInt(_coef);
                }
                return _coefEvalue.m_value;
            }
        }
        /// <summary>
        /// Must hold an instance whenever coef is read with items present, because the getter reads
        /// its m_value.Count.
        /// </summary>
        private EvalueListInt _coefEvalue = new EvalueListInt();
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

	/// <summary>
	/// Element type of ResDamage.Buff (tag 11): a required id and maxNum, each in its own
	/// EvalueInit.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResDamageBuff")]
	public class ResDamageBuff : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
        private EvalueInit _id = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id.m_value; }
			set { _id.m_value = value; }
		}
        private EvalueInit _maxNum = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"maxNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int maxNum
		{
			get { return _maxNum.m_value; }
			set { _maxNum.m_value = value; }
		}

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Damage entry keyed by ID. It holds strings, required ints, a list of ResDamageCoef
	/// parameters, four ResHardRelatedShape records and a list of ResDamageBuff entries.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResDamage")]
	public class ResDamage : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
        private EvalueInit _ID = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}
        /// <summary>
        /// Reference-typed member that starts null. Only its setter or the serializer assigns it.
        /// </summary>
        private string _Effect;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Effect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Effect
		{
			get { return _Effect; }
			set { _Effect = value; }
		}
        /// <summary>
        /// Plain string list, returned directly with no EvalueListInt wrapper, unlike the int
        /// lists.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _Sound = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(3, Name=@"Sound", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> Sound
		{
			get { return _Sound; }
		}
        private EvalueInit _Formula = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Formula", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Formula
		{
			get { return _Formula.m_value; }
			set { _Formula.m_value = value; }
		}
        /// <summary>
        /// Each ResDamageCoef here carries its own formula int, separate from the Formula member of
        /// this record.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResDamageCoef> _param = new global::System.Collections.Generic.List<ResDamageCoef>();
		[global::ProtoBuf.ProtoMember(5, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResDamageCoef> param
		{
			get { return _param; }
		}
        private EvalueInit _PABodyDamage = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"PABodyDamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int PABodyDamage
		{
			get { return _PABodyDamage.m_value; }
			set { _PABodyDamage.m_value = value; }
		}
        /// <summary>
        /// Tags 7 to 10 are four independent ResHardRelatedShape members. Each starts null, so any
        /// of them may be set while the others stay null.
        /// </summary>
        private ResHardRelatedShape _small;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"small", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ResHardRelatedShape small
		{
			get { return _small; }
			set { _small = value; }
		}
        private ResHardRelatedShape _middle;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"middle", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ResHardRelatedShape middle
		{
			get { return _middle; }
			set { _middle = value; }
		}
        private ResHardRelatedShape _large;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"large", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ResHardRelatedShape large
		{
			get { return _large; }
			set { _large = value; }
		}
        private ResHardRelatedShape _PVP;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"PVP", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ResHardRelatedShape PVP
		{
			get { return _PVP; }
			set { _PVP = value; }
		}
        /// <summary>
        /// Returned as the same list instance on every read, and filled in place.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResDamageBuff> _Buff = new global::System.Collections.Generic.List<ResDamageBuff>();
		[global::ProtoBuf.ProtoMember(11, Name=@"Buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResDamageBuff> Buff
		{
			get { return _Buff; }
		}
        /// <summary>
        /// DamageScopeType and its two parameters are three separate required ints. This class does
        /// not link their meanings or check their ranges.
        /// </summary>
        private EvalueInit _DamageScopeType = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"DamageScopeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int DamageScopeType
		{
			get { return _DamageScopeType.m_value; }
			set { _DamageScopeType.m_value = value; }
		}
        private EvalueInit _DamageScopeParam1 = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"DamageScopeParam1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int DamageScopeParam1
		{
			get { return _DamageScopeParam1.m_value; }
			set { _DamageScopeParam1.m_value = value; }
		}
        private EvalueInit _DamageScopeParam2 = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"DamageScopeParam2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int DamageScopeParam2
		{
			get { return _DamageScopeParam2.m_value; }
			set { _DamageScopeParam2.m_value = value; }
		}
        /// <summary>
        /// Stored as given, like every EvalueInit-backed int here. A zero is still written because
        /// the member is required.
        /// </summary>
        private EvalueInit _pausetime = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"pausetime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int pausetime
		{
			get { return _pausetime.m_value; }
			set { _pausetime.m_value = value; }
		}
        private EvalueInit _Backbreaker = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"Backbreaker", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Backbreaker
		{
			get { return _Backbreaker.m_value; }
			set { _Backbreaker.m_value = value; }
		}
        /// <summary>
        /// Tag 17 is the last tag in this record. A new member needs an unused tag so existing data
        /// still reads correctly.
        /// </summary>
        private EvalueInit _CountryBorderCoef = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"CountryBorderCoef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CountryBorderCoef
		{
			get { return _CountryBorderCoef.m_value; }
			set { _CountryBorderCoef.m_value = value; }
		}

        /// <summary>
        /// Same extension hook as the other records, so unknown tags in damage entries are kept
        /// rather than dropped.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}

#pragma warning restore 1591, 0612, 3021
