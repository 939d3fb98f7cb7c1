/*
 * Protobuf-net message for one skill record with five required strings (Name, Describe, SkillIcon,
 * AnimName, key) and twenty-two required ints. Each int property reads and writes the m_value of
 * its own EvalueInit wrapper, so members share no state. The strings are plain fields. Fields the
 * contract doesn't name are kept in the extension store, so they survive a read and rewrite.
 */
namespace zenrelin 
{
	using ProtoBuf;
	using System;
	
	[Serializable, ProtoContract(Name="ResSkill")]
	public class ResSkill : IExtensible
	{
		
		/// <summary>
		/// The ProtoMember numbers, not member order or names, define the wire layout; renumbering
		/// one breaks reading data written under the old number.
		/// </summary>
		private EvalueInit _ID = new EvalueInit(0);
		/// <summary>
		/// IsRequired makes protobuf-net write this field even when it is 0; TwosComplement writes
		/// it as a plain varint, so a negative value takes ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value;}
		}
		
		
		/// <summary>
		/// Strings start as null and have no EvalueInit wrapper; only the int members go through
		/// one.
		/// </summary>
		private string _Name;
		[ProtoMember(2, IsRequired = true, Name="Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value;}
		}
		
		
		private string _Describe;
		[ProtoMember(3, IsRequired = true, Name="Describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Describe
		{
			get { return _Describe; }
			set { _Describe = value;}
		}
		
		
		private string _SkillIcon;
		[ProtoMember(4, IsRequired = true, Name="SkillIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string SkillIcon
		{
			get { return _SkillIcon; }
			set { _SkillIcon = value;}
		}
		
		
		private string _AnimName;
		[ProtoMember(5, IsRequired = true, Name="AnimName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AnimName
		{
			get { return _AnimName; }
			set { _AnimName = value;}
		}
		
		
		/// <summary>
		/// Numbering goes from 5 straight to 7; data arriving under field 6 has no member here and
		/// is kept in the extension store.
		/// </summary>
		private EvalueInit _ConsumeType = new EvalueInit(0);
		[ProtoMember(7, IsRequired = true, Name="ConsumeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ConsumeType
		{
			get { return _ConsumeType.m_value; }
			set { _ConsumeType.m_value = value;}
		}
		
		
		/// <summary>
		/// ConsumeType, ConsumeValue and ConsumeTotalValue (field 23) are separate ints; nothing in
		/// this class checks one against another.
		/// </summary>
		private EvalueInit _ConsumeValue = new EvalueInit(0);
		[ProtoMember(8, IsRequired = true, Name="ConsumeValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ConsumeValue
		{
			get { return _ConsumeValue.m_value; }
			set { _ConsumeValue.m_value = value;}
		}

        // 冷却时间
		private EvalueInit _CoolDown = new EvalueInit(0);
		[ProtoMember(9, IsRequired = true, Name="CoolDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CoolDown
		{
			get { return _CoolDown.m_value; }
			set { _CoolDown.m_value = value;}
		}

        // 技能展示持续时间
		private EvalueInit _Duration = new EvalueInit(0);
		[ProtoMember(10, IsRequired = true, Name="Duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Duration
		{
			get { return _Duration.m_value; }
			set { _Duration.m_value = value;}
		}

        // 动画时间
		private EvalueInit _AnimLength = new EvalueInit(0);
		[ProtoMember(11, IsRequired = true, Name="AnimLength", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int AnimLength
		{
			get { return _AnimLength.m_value; }
			set { _AnimLength.m_value = value;}
		}
		
		
		private EvalueInit _MoveSpeed = new EvalueInit(0);
		[ProtoMember(12, IsRequired = true, Name="MoveSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MoveSpeed
		{
			get { return _MoveSpeed.m_value; }
			set { _MoveSpeed.m_value = value;}
		}
		
		
		/// <summary>
		/// Like the other strings, key is required but starts as null until it is assigned or
		/// decoded.
		/// </summary>
		private string _key;
		[ProtoMember(13, IsRequired = true, Name="key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string key
		{
			get { return _key; }
			set { _key = value;}
		}
		
		
		/// <summary>
		/// skillrange (field 14) and atkrange (field 21) are stored independently; the class keeps
		/// no link between them.
		/// </summary>
		private EvalueInit _skillrange = new EvalueInit(0);
		[ProtoMember(14, IsRequired = true, Name="skillrange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skillrange
		{
			get { return _skillrange.m_value; }
			set { _skillrange.m_value = value;}
		}
		
		
		private EvalueInit _target = new EvalueInit(0);
		[ProtoMember(15, IsRequired = true, Name="target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int target
		{
			get { return _target.m_value; }
			set { _target.m_value = value;}
		}
		
		
		private EvalueInit _lockTargetType = new EvalueInit(0);
		[ProtoMember(16, IsRequired = true, Name="lockTargetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int lockTargetType
		{
			get { return _lockTargetType.m_value; }
			set { _lockTargetType.m_value = value;}
		}
		
		
		/// <summary>
		/// Flag-like members such as IsControlDir, ChargeSkill and Isroundlocked are ints, not
		/// bools, and the setters don't limit them to 0 or 1.
		/// </summary>
		private EvalueInit _IsControlDir = new EvalueInit(0);
		[ProtoMember(17, IsRequired = true, Name="IsControlDir", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int IsControlDir
		{
			get { return _IsControlDir.m_value; }
			set { _IsControlDir.m_value = value;}
		}
		
		
		private EvalueInit _ChargeSkill = new EvalueInit(0);
		[ProtoMember(18, IsRequired = true, Name="ChargeSkill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ChargeSkill
		{
			get { return _ChargeSkill.m_value; }
			set { _ChargeSkill.m_value = value;}
		}
		
		
		/// <summary>
		/// ChargeSkillTime is stored whatever ChargeSkill holds; for example ChargeSkill 0 with
		/// ChargeSkillTime 300 is kept and written as given.
		/// </summary>
		private EvalueInit _ChargeSkillTime = new EvalueInit(0);
		[ProtoMember(19, IsRequired = true, Name="ChargeSkillTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ChargeSkillTime
		{
			get { return _ChargeSkillTime.m_value; }
			set { _ChargeSkillTime.m_value = value;}
		}
		
		
		private EvalueInit _Isroundlocked = new EvalueInit(0);
		[ProtoMember(20, IsRequired = true, Name="Isroundlocked", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Isroundlocked
		{
			get { return _Isroundlocked.m_value; }
			set { _Isroundlocked.m_value = value;}
		}
		
		
		private EvalueInit _atkrange = new EvalueInit(0);
		[ProtoMember(21, IsRequired = true, Name="atkrange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int atkrange
		{
			get { return _atkrange.m_value; }
			set { _atkrange.m_value = value;}
		}
		
		
		private EvalueInit _skillPRI = new EvalueInit(0);
		[ProtoMember(22, IsRequired = true, Name="skillPRI", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skillPRI
		{
			get { return _skillPRI.m_value; }
			set { _skillPRI.m_value = value;}
		}
		
		
		private EvalueInit _ConsumeTotalValue = new EvalueInit(0);
		[ProtoMember(23, IsRequired = true, Name="ConsumeTotalValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ConsumeTotalValue
		{
			get { return _ConsumeTotalValue.m_value; }
			set { _ConsumeTotalValue.m_value = value;}
		}
		
		
		private EvalueInit _rotateAngle = new EvalueInit(0);
		[ProtoMember(24, IsRequired = true, Name="rotateAngle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rotateAngle
		{
			get { return _rotateAngle.m_value; }
			set { _rotateAngle.m_value = value;}
		}
		
		
		private EvalueInit _AIDuration = new EvalueInit(0);
		[ProtoMember(25, IsRequired = true, Name="AIDuration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int AIDuration
		{
			get { return _AIDuration.m_value; }
			set { _AIDuration.m_value = value;}
		}
		
		
		/// <summary>
		/// No range is enforced on rate, score or quality; each setter puts whatever int it
		/// receives into its wrapper.
		/// </summary>
		private EvalueInit _rate = new EvalueInit(0);
		[ProtoMember(26, IsRequired = true, Name="rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rate
		{
			get { return _rate.m_value; }
			set { _rate.m_value = value;}
		}
		
		
		private EvalueInit _score = new EvalueInit(0);
		[ProtoMember(27, IsRequired = true, Name="score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int score
		{
			get { return _score.m_value; }
			set { _score.m_value = value;}
		}
		
		
		private EvalueInit _quality = new EvalueInit(0);
		[ProtoMember(28, IsRequired = true, Name="quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int quality
		{
			get { return _quality.m_value; }
			set { _quality.m_value = value;}
		}
		
		
		/// <summary>
		/// Backs IExtensible: protobuf-net stores unrecognised fields here, including any field-6
		/// data. The store is created only when GetExtensionObject is called with createIfMissing
		/// true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
