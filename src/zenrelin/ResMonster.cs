/*
 * Defines the protobuf-net contract for one monster row: identity and text fields, combat stats,
 * model and distance settings, AI and skill-order strings, chat triggers, drop and buff lists, and
 * talk entries. Scalar numbers live in EvalueInit wrappers, except maxHP, which is a long in an
 * EvalueLone wrapper, and every scalar property goes through its wrapper's m_value. The four
 * repeated int lists share one getter pattern: they return the raw backing list while it is empty
 * and a cached EvalueListInt's list afterwards. Every non-list member up to tag 37 is marked
 * required, and tags 39 to 44 are optional with declared defaults.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace zenrelin
{
		/// <summary>
		/// Tag 8 is unused, so attack is field 7 and defense is field 9. Tags must stay as they are
		/// so that existing serialized rows read back into the right properties.
		/// </summary>
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMonster")]
		public class ResMonster : global::ProtoBuf.IExtensible
		{
			/// <summary>
			/// protobuf-net uses this constructor to create the instance before filling members.
			/// All numeric wrappers start at 0, and every string except head starts as null.
			/// </summary>
			public ResMonster() {}
			
			
			/// <summary>
			/// Required field 1. Because IsRequired is set, it is written even when its value is 0.
			/// </summary>
			private EvalueInit _ID = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int ID
			{
                
                get { return _ID.m_value; }
                set { _ID.m_value = value;}
            }
			

            /// <summary>
            /// String members are stored directly, with no Evalue wrapper.
            /// </summary>
            private string _name;
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string name
			{
			  
                get { return _name; }
                set { _name = value;}
            }
			

            private string _title;
			[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string title
			{
			  
                get { return _title; }
                set { _title = value;}
            }
			
			private EvalueInit _type = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int type
			{
                
                get { return _type.m_value; }
                set { _type.m_value = value;}
            }
			
			private EvalueInit _quality = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int quality
			{
                
                get { return _quality.m_value; }
                set { _quality.m_value = value;}
            }
			/// <summary>
			/// maxHP is the only 64-bit member in this class: it uses EvalueLone with an initial
			/// value of 0L. TwosComplement encodes it as a plain signed varint, so a negative value
			/// takes ten bytes.
			/// </summary>
			private EvalueLone _maxHP = new EvalueLone(0L);
			[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"maxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public long maxHP
			{
                
                get { return _maxHP.m_value; }
                set { _maxHP.m_value = value;}
            }
			private EvalueInit _attack = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int attack
			{
			 
			  get { return _attack.m_value; }
                set { _attack.m_value = value;}

            }
			private EvalueInit _defense = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int defense
			{
                
                get { return _defense.m_value; }
                set { _defense.m_value = value;}
            }
			private EvalueInit _magicDefense = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int magicDefense
			{
                
                get { return _magicDefense.m_value; }
                set { _magicDefense.m_value = value;}
            }
			private EvalueInit _hit = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int hit
			{
                
                get { return _hit.m_value; }
                set { _hit.m_value = value;}
            }
			private EvalueInit _dodge = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int dodge
			{
                
                get { return _dodge.m_value; }
                set { _dodge.m_value = value;}
            }
			private EvalueInit _crit = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int crit
			{
                
                get { return _crit.m_value; }
                set { _crit.m_value = value;}
            }
			private EvalueInit _attackSpeed = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"attackSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int attackSpeed
			{
                
                get { return _attackSpeed.m_value; }
                set { _attackSpeed.m_value = value;}
            }
			private EvalueInit _moveSpeed = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"moveSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int moveSpeed
			{
                
                get { return _moveSpeed.m_value; }
                set { _moveSpeed.m_value = value;}
            }

            /// <summary>
            /// Field 16. Tags 16 onward continue without gaps until the first list at 22.
            /// </summary>
            private EvalueInit _PABodyValue = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"PABodyValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int PABodyValue
			{
                
                get { return _PABodyValue.m_value; }
                set { _PABodyValue.m_value = value;}
            }

            private string _modelPath;
			[global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"modelPath", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string modelPath
			{
			
                get { return _modelPath; }
                set { _modelPath = value;}
            }
			private EvalueInit _initialAttackDistance = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"initialAttackDistance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int initialAttackDistance
			{
                
                get { return _initialAttackDistance.m_value; }
                set { _initialAttackDistance.m_value = value;}
            }
			private EvalueInit _minAttackDistance = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"minAttackDistance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int minAttackDistance
			{
                
                get { return _minAttackDistance.m_value; }
                set { _minAttackDistance.m_value = value;}
            }
			private EvalueInit _maxAttackDistance = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"maxAttackDistance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int maxAttackDistance
			{
                
                get { return _maxAttackDistance.m_value; }
                set { _maxAttackDistance.m_value = value;}
            }
			private EvalueInit _shape = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"shape", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int shape
			{
                
                get { return _shape.m_value; }
                set { _shape.m_value = value;}
            }
			
			
			/// <summary>
			/// Repeated field 22 has no IsRequired, so an empty list writes nothing. Like the other
			/// lists here, it is readonly and has no setter.
			/// </summary>
			private readonly List<int> _skill = new List<int>();
			[global::ProtoBuf.ProtoMember(22, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public List<int> skill
			{
			  
			  // While _skill is empty, the getter returns _skill itself, so additions reach it.
			  // After it has items, the first read wraps it in a new EvalueListInt, and later
			  // reads return that wrapper's m_value instead of _skill. A reference obtained while
			  // the list was empty still points at _skill, not at the wrapper's list.
			  get
			  {
                  if (_skill.Count == 0) return _skill;
                  if (_skillEvalue.m_value.Count == 0)
                      _skillEvalue = new EvalueListInt(_skill);
			      return _skillEvalue.m_value;
			  }
			}
            /// <summary>
            /// Cache for skill. It starts as an empty EvalueListInt, so the first read after _skill
            /// gains items replaces it.
            /// </summary>
            private EvalueListInt _skillEvalue = new EvalueListInt();

            /// <summary>
            /// The skill-order strings are stored as plain text; nothing in this class parses them.
            /// </summary>
            private string _nearSkillOrder;
			[global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"nearSkillOrder", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string nearSkillOrder
			{
			  
                get { return _nearSkillOrder; }
                set { _nearSkillOrder = value;}
            }

            private string _farSkillOrder;
			[global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"farSkillOrder", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string farSkillOrder
			{
			  
                get { return _farSkillOrder; }
                set { _farSkillOrder = value;}
            }
			private EvalueInit _aiType = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"aiType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int aiType
			{
                
                get { return _aiType.m_value; }
                set { _aiType.m_value = value;}
            }
			private EvalueInit _rateDrop = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"rateDrop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int rateDrop
			{
                
                get { return _rateDrop.m_value; }
                set { _rateDrop.m_value = value;}
            }

            private string _deadvoise;
			[global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"deadvoise", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string deadvoise
			{
			 
                get { return _deadvoise; }
                set { _deadvoise = value;}
            }
			private EvalueInit _chatTriggerType = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"chatTriggerType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int chatTriggerType
			{
                
                get { return _chatTriggerType.m_value; }
                set { _chatTriggerType.m_value = value;}
            }
			private EvalueInit _chatTriggerValue = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"chatTriggerValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int chatTriggerValue
			{
                
                get { return _chatTriggerValue.m_value; }
                set { _chatTriggerValue.m_value = value;}
            }

            private string _chatContent;
			[global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"chatContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string chatContent
			{
			 
                get { return _chatContent; }
                set { _chatContent = value;}
            }
			private EvalueInit _chatAnim = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(31, IsRequired = true, Name=@"chatAnim", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int chatAnim
			{
                
                get { return _chatAnim.m_value; }
                set { _chatAnim.m_value = value;}
            }
			private EvalueInit _isTriggerQTE = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(32, IsRequired = true, Name=@"isTriggerQTE", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int isTriggerQTE
			{
                
                get { return _isTriggerQTE.m_value; }
                set { _isTriggerQTE.m_value = value;}
            }

            private EvalueInit _attacktype = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(33, IsRequired = true, Name=@"attacktype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int attacktype
			{
                
                get { return _attacktype.m_value; }
                set { _attacktype.m_value = value;}
            }

            /// <summary>
            /// Repeated field 34, using the same empty-then-wrapped getter as skill.
            /// </summary>
            private readonly List<int> _BuffId = new List<int>();
            [global::ProtoBuf.ProtoMember(34, Name = @"BuffId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public List<int> BuffId
            {

                // Example: after deserialization puts two ids into _BuffId, the first read creates
                // _BuffIdEvalue from those two items and returns its m_value. A later read finds
                // that list non-empty and returns it without rebuilding.
                get
                {
                    if (_BuffId.Count == 0) return _BuffId;
                    if (_BuffIdEvalue.m_value.Count == 0)
                        _BuffIdEvalue = new EvalueListInt(_BuffId);
                    return _BuffIdEvalue.m_value;
                }
            }
            private EvalueListInt _BuffIdEvalue = new EvalueListInt();

            private EvalueInit _modelScale = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(35, IsRequired = true, Name=@"modelScale", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int modelScale
			{
                
                get { return _modelScale.m_value; }
                set { _modelScale.m_value = value;}
            }

            /// <summary>
            /// Repeated field 36, handled like skill and BuffId, with _dropTrapIdEvalue as its
            /// cache.
            /// </summary>
            private readonly List<int> _dropTrapId = new List<int>();
            [global::ProtoBuf.ProtoMember(36, Name = @"dropTrapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public List<int> dropTrapId
            {

                get
                {
                    if (_dropTrapId.Count == 0) return _dropTrapId;
                    if (_dropTrapIdEvalue.m_value.Count == 0)
                        _dropTrapIdEvalue = new EvalueListInt(_dropTrapId);
                    return _dropTrapIdEvalue.m_value;
                }
            }
            private EvalueListInt _dropTrapIdEvalue = new EvalueListInt();
            /// <summary>
            /// Field 37, the last required scalar. Tag 38 is the final list.
            /// </summary>
            private EvalueInit _attacknum = new EvalueInit(0);
            [global::ProtoBuf.ProtoMember(37, IsRequired = true, Name=@"attacknum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int attacknum
			{
                
                get { return _attacknum.m_value; }
                set { _attacknum.m_value = value;}
            }
			
			
			/// <summary>
			/// Repeated field 38, the last of the lists. Its getter repeats the same pattern, with
			/// _birthbuffEvalue as the cache.
			/// </summary>
			private readonly List<int> _birthbuff = new List<int>();
			[global::ProtoBuf.ProtoMember(38, Name=@"birthbuff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public List<int> birthbuff
			{
			  
			  get
			  {
                  if (_birthbuff.Count == 0) return _birthbuff;
                  if (_birthbuffEvalue.m_value.Count == 0)
                      _birthbuffEvalue = new EvalueListInt(_birthbuff);
                  return _birthbuffEvalue.m_value;
			  }
			}
            private EvalueListInt _birthbuffEvalue = new EvalueListInt();

            /// <summary>
            /// First optional member. It is initialised to "" to match DefaultValue(""), so head
            /// equals that default when tag 39 is absent from the data. protobuf-net also omits the
            /// field when writing if the value equals the default.
            /// </summary>
            private string _head = "";
            [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name = @"head", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [DefaultValue("")]
			public string head
			{
                
                get { return _head; }
                set { _head = value;}
            }
			/// <summary>
			/// Optional int fields 40 to 44 declare DefaultValue 0, which matches each wrapper's
			/// initial 0. A value of 0 is left out when writing, and an absent tag leaves 0 in
			/// place.
			/// </summary>
			private EvalueInit _destroyicon = new EvalueInit(0);
            [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name = @"destroyicon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [DefaultValue( 0)]
			public int destroyicon
			{
                
                get { return _destroyicon.m_value; }
                set { _destroyicon.m_value = value;}
            }
			private EvalueInit _affix = new EvalueInit(0);
            [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name = @"affix", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [DefaultValue(0)]
			public int affix
			{
                
                get { return _affix.m_value; }
                set { _affix.m_value = value;}
            }
			/// <summary>
			/// talk0, talk1 and talk2 take tags 42, 43 and 44 and follow the same optional,
			/// default-0 rule.
			/// </summary>
			private EvalueInit _talk0 = new EvalueInit(0);
            [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name = @"talk0", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [DefaultValue(0)]
            public int talk0
			{
                
                get { return _talk0.m_value; }
                set { _talk0.m_value = value;}
            }
			private EvalueInit _talk1 = new EvalueInit(0);
            [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name = @"talk1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [DefaultValue(0)]
			public int talk1
			{
                
                get { return _talk1.m_value; }
                set { _talk1.m_value = value;}
            }
			private EvalueInit _talk2 = new EvalueInit(0);
            [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name = @"talk2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [DefaultValue(0)]
			public int talk2
			{
                
                get { return _talk2.m_value; }
                set { _talk2.m_value = value;}
            }

            /// <summary>
            /// Keeps unknown tags, including any beyond 44 in newer data, so a read-then-write
            /// round trip does not drop them.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
    

}
