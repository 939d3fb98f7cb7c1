/*
 * Declares protobuf-net message contracts: Arenarobot with paired down/top integer bounds and
 * three repeated int lists, ResSkillscore with an id and a repeated int list, ResCombatGrade with
 * twelve integer columns, the two-field First and Nor, and DiamondItem nested twice inside
 * DiamondInfo. Every integer member keeps its value in an EvalueInit wrapper's m_value instead of
 * a plain int field, and every repeated int member pairs a readonly List<int> with an
 * EvalueListInt that the getter builds lazily. The three *List classes expose a get-only list of
 * records, so a whole collection decodes as one message. Every class implements IExtensible, so
 * fields this contract does not name are kept in extensionObject rather than dropped.
 */
namespace zenrelin
{
    /// <summary>
    /// Message with 28 members on tags 1 through 28: an ArenarobotID at tag 1, repeated ints at
    /// tags 4, 12 and 15, and required ints everywhere else. The tag numbers, not the property
    /// names, identify fields on the wire, so renumbering or reusing a tag makes data encoded
    /// earlier decode into the wrong member.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Arenarobot")]
    public class Arenarobot : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net creates an instance through this parameterless constructor and then fills
        /// members tag by tag, so field initializers below have already run when decoding starts.
        /// </summary>
        public Arenarobot() {}
        
        /// <summary>
        /// Unlike the int members this is a plain field with no wrapper; it stays null until
        /// assigned or decoded.
        /// </summary>
        private zenrelin.ArenarobotID _ID;
        /// <summary>
        /// IsRequired makes protobuf-net write this member on every serialize instead of skipping
        /// it as a default value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public zenrelin.ArenarobotID ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        
        /// <summary>
        /// The wrapper instance is created once here and never reassigned; the getter and setter
        /// only read and write its m_value, so every instance starts at 0.
        /// </summary>
        private EvalueInit _leveldown = new EvalueInit(0);
        /// <summary>
        /// TwosComplement is the plain varint encoding: 0 takes one byte after the tag, while any
        /// negative int takes ten. Because IsRequired is set, a leveldown of 0 is still emitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"leveldown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leveldown
        {
            get { return _leveldown.m_value; }
            set { _leveldown.m_value = value; }
        }
        
        /// <summary>
        /// No code here relates leveltop to leveldown; a pair such as 10 and 5 serializes and
        /// decodes unchanged, so any ordering rule belongs to the code that reads these values.
        /// </summary>
        private EvalueInit _leveltop = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"leveltop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leveltop
        {
            get { return _leveltop.m_value; }
            set { _leveltop.m_value = value; }
        }
        
        /// <summary>
        /// The property has no setter, so protobuf-net decodes repeated values by adding them to
        /// the list the getter returns; readonly keeps this instance fixed and non-null for that
        /// purpose.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _avtar = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// Starts from the parameterless constructor; the getter swaps in a wrapper built from
        /// _avtar once _avtar holds items.
        /// </summary>
        private EvalueListInt _avtarEvalue = new EvalueListInt();
        /// <summary>
        /// No IsRequired and no IsPacked: an empty list writes nothing, and each element is written
        /// with its own tag rather than as one packed block.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"avtar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> avtar
        {
            get 
            {
                  // Returning _avtar itself while it is empty lets the deserializer append decoded
                  // values straight into the backing list of a fresh object.
                  if (_avtar.Count == 0) 
                  {
                      return _avtar;
                  }else{
                    // The wrapper is rebuilt only while its list reports zero items. Example:
                    // decoding [3, 5] fills _avtar; the next get sees Count 2 with an empty
                    // wrapper, builds a new EvalueListInt from _avtar and returns its m_value, and
                    // later gets skip the rebuild while that list stays non-empty.
                    if(_avtarEvalue.m_value.Count==0)
                    {
                        _avtarEvalue = new EvalueListInt(_avtar);
                    }
                  // From here on callers receive the wrapper's m_value, not _avtar, so what they
                  // see depends on how EvalueListInt's constructor treats the list passed to it.
                  return _avtarEvalue.m_value;
                  }
              }    
          }
        
        private EvalueInit _avatarlevel = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"avatarlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int avatarlevel
        {
            get { return _avatarlevel.m_value; }
            set { _avatarlevel.m_value = value; }
        }
        
        private EvalueInit _qualitydown = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"qualitydown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int qualitydown
        {
            get { return _qualitydown.m_value; }
            set { _qualitydown.m_value = value; }
        }
        
        private EvalueInit _qualitytop = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"qualitytop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int qualitytop
        {
            get { return _qualitytop.m_value; }
            set { _qualitytop.m_value = value; }
        }
        
        private EvalueInit _stardown = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"stardown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stardown
        {
            get { return _stardown.m_value; }
            set { _stardown.m_value = value; }
        }
        
        private EvalueInit _startop = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"startop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int startop
        {
            get { return _startop.m_value; }
            set { _startop.m_value = value; }
        }
        
        /// <summary>
        /// Equipment bounds follow the same required-int pattern as the level bounds above, with
        /// tags 10 and 11.
        /// </summary>
        private EvalueInit _equipleveldown = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"equipleveldown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int equipleveldown
        {
            get { return _equipleveldown.m_value; }
            set { _equipleveldown.m_value = value; }
        }
        
        private EvalueInit _equipleveltop = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"equipleveltop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int equipleveltop
        {
            get { return _equipleveltop.m_value; }
            set { _equipleveltop.m_value = value; }
        }
        
        /// <summary>
        /// Same lazy pattern as avtar, here on tag 12: the getter returns this list while it is
        /// empty and a wrapper built from it afterwards.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _weapon = new global::System.Collections.Generic.List<int>();
        private EvalueListInt _weaponEvalue = new EvalueListInt();
        [global::ProtoBuf.ProtoMember(12, Name=@"weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> weapon
        {
            get 
            {
                  // An empty weapon list is handed out directly so decoding can add into it.
                  if (_weapon.Count == 0) 
                  {
                      return _weapon;
                  }else{
                    // Rebuilt only when the wrapper's list is empty; once it holds values, later
                    // reads return it without looking at _weapon again.
                    if(_weaponEvalue.m_value.Count==0)
                    {
                        _weaponEvalue = new EvalueListInt(_weapon);
                    }
                  return _weaponEvalue.m_value;
                  }
              }    
          }
        
        /// <summary>
        /// Weapon level bounds on tags 13 and 14; as with the other pairs, nothing here checks that
        /// down does not exceed top.
        /// </summary>
        private EvalueInit _weaponleveldown = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"weaponleveldown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int weaponleveldown
        {
            get { return _weaponleveldown.m_value; }
            set { _weaponleveldown.m_value = value; }
        }
        
        private EvalueInit _weaponleveltop = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"weaponleveltop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int weaponleveltop
        {
            get { return _weaponleveltop.m_value; }
            set { _weaponleveltop.m_value = value; }
        }
        
        /// <summary>
        /// Third repeated int member, on tag 15, using the same empty-then-wrapper getter as avtar
        /// and weapon.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _equip = new global::System.Collections.Generic.List<int>();
        private EvalueListInt _equipEvalue = new EvalueListInt();
        [global::ProtoBuf.ProtoMember(15, Name=@"equip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> equip
        {
            get 
            {
                  // While _equip is empty the caller gets the backing list, which is where
                  // protobuf-net adds decoded tag-15 values.
                  if (_equip.Count == 0) 
                  {
                      return _equip;
                  }else{
                    // A non-empty _equip with an empty wrapper triggers a single rebuild; a
                    // wrapper that already holds items is reused.
                    if(_equipEvalue.m_value.Count==0)
                    {
                        _equipEvalue = new EvalueListInt(_equip);
                    }
                  return _equipEvalue.m_value;
                  }
              }    
          }
        
        /// <summary>
        /// equiplevel1 and equiplevel2 are independent required ints on tags 16 and 17; no code
        /// here links them to equipleveldown or equipleveltop.
        /// </summary>
        private EvalueInit _equiplevel1 = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"equiplevel1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int equiplevel1
        {
            get { return _equiplevel1.m_value; }
            set { _equiplevel1.m_value = value; }
        }
        
        private EvalueInit _equiplevel2 = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"equiplevel2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int equiplevel2
        {
            get { return _equiplevel2.m_value; }
            set { _equiplevel2.m_value = value; }
        }
        
        /// <summary>
        /// wingadv and winglevel are separate required ints on tags 18 and 19.
        /// </summary>
        private EvalueInit _wingadv = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"wingadv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int wingadv
        {
            get { return _wingadv.m_value; }
            set { _wingadv.m_value = value; }
        }
        
        private EvalueInit _winglevel = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"winglevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int winglevel
        {
            get { return _winglevel.m_value; }
            set { _winglevel.m_value = value; }
        }
        
        /// <summary>
        /// cardstatedown and cardstatetop form another unchecked down/top pair on tags 20 and 21.
        /// </summary>
        private EvalueInit _cardstatedown = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"cardstatedown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cardstatedown
        {
            get { return _cardstatedown.m_value; }
            set { _cardstatedown.m_value = value; }
        }
        
        private EvalueInit _cardstatetop = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"cardstatetop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cardstatetop
        {
            get { return _cardstatetop.m_value; }
            set { _cardstatetop.m_value = value; }
        }
        
        /// <summary>
        /// constellid sits on tag 22 and is followed by a bottom/top pair on tags 23 and 24, which
        /// behave like the down/top pairs under a different name.
        /// </summary>
        private EvalueInit _constellid = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"constellid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int constellid
        {
            get { return _constellid.m_value; }
            set { _constellid.m_value = value; }
        }
        
        private EvalueInit _constellbottom = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"constellbottom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int constellbottom
        {
            get { return _constellbottom.m_value; }
            set { _constellbottom.m_value = value; }
        }
        
        private EvalueInit _constelltop = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"constelltop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int constelltop
        {
            get { return _constelltop.m_value; }
            set { _constelltop.m_value = value; }
        }
        
        /// <summary>
        /// Skill level bounds on tags 25 and 26, encoded as varints like the other ints.
        /// </summary>
        private EvalueInit _skillleveldown = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"skillleveldown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillleveldown
        {
            get { return _skillleveldown.m_value; }
            set { _skillleveldown.m_value = value; }
        }
        
        private EvalueInit _skillleveltop = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"skillleveltop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillleveltop
        {
            get { return _skillleveltop.m_value; }
            set { _skillleveltop.m_value = value; }
        }
        
        /// <summary>
        /// gemslevel and gemsnum, on tags 27 and 28, are the last members; a new field needs a tag
        /// number above 28 that has never been used.
        /// </summary>
        private EvalueInit _gemslevel = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"gemslevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gemslevel
        {
            get { return _gemslevel.m_value; }
            set { _gemslevel.m_value = value; }
        }
        
        private EvalueInit _gemsnum = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"gemsnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gemsnum
        {
            get { return _gemsnum.m_value; }
            set { _gemsnum.m_value = value; }
        }
        /// <summary>
        /// Starts null; protobuf-net stores fields it does not recognise here while decoding and
        /// writes them back out when encoding, so unknown tags survive a round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation keeps this off the public surface; the helper creates
        /// the extension store only when createIfMissing is true and otherwise may return null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Wrapper message whose only field, tag 1, is a repeated Arenarobot; each element is encoded
    /// as a length-delimited nested message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResArenarobotList")]
    public class ResArenarobotList : global::ProtoBuf.IExtensible
    {
        public ResArenarobotList() {}
        
        /// <summary>
        /// readonly and exposed without a setter, so decoding appends each Arenarobot to this one
        /// instance and the list is never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<zenrelin.Arenarobot> _list = new global::System.Collections.Generic.List<zenrelin.Arenarobot>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<zenrelin.Arenarobot> list
        {
            // Returns the backing list directly, so callers can add or remove records before
            // serializing.
            get { return _list; }
        }
        /// <summary>
        /// Same unknown-field store as in Arenarobot, kept separately for this wrapper.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Message with a required int ID on tag 1 and a repeated int roleskill on tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSkillscore")]
    public class ResSkillscore : global::ProtoBuf.IExtensible
    {
        public ResSkillscore() {}
        
        /// <summary>
        /// The ID value sits in the wrapper's m_value, which starts at 0.
        /// </summary>
        private EvalueInit _ID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        
        /// <summary>
        /// Backing list that protobuf-net fills during decode through the getter, since roleskill
        /// has no setter.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _roleskill = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// Empty wrapper until the getter first sees roleskill values.
        /// </summary>
        private EvalueListInt _roleskillEvalue = new EvalueListInt();
        [global::ProtoBuf.ProtoMember(2, Name=@"roleskill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> roleskill
        {
            get 
            {
                  // An empty backing list is returned as-is so the deserializer can add decoded
                  // values into it.
                  if (_roleskill.Count == 0) 
                  {
                      return _roleskill;
                  }else{
                    // Example: with roleskill decoded as [7], the next read finds the wrapper
                    // empty, builds one from _roleskill and returns it; a second read returns that
                    // same wrapper list.
                    if(_roleskillEvalue.m_value.Count==0)
                    {
                        _roleskillEvalue = new EvalueListInt(_roleskill);
                    }
                  return _roleskillEvalue.m_value;
                  }
              }    
          }
        
        /// <summary>
        /// Keeps unknown fields of a ResSkillscore for re-encoding.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Wrapper message holding a repeated ResSkillscore on tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSkillscoreList")]
    public class ResSkillscoreList : global::ProtoBuf.IExtensible
    {
        public ResSkillscoreList() {}
        
        /// <summary>
        /// Get-only readonly list, so decoded ResSkillscore entries are appended to this instance.
        /// </summary>
        private readonly global::System.Collections.Generic.List<zenrelin.ResSkillscore> _list = new global::System.Collections.Generic.List<zenrelin.ResSkillscore>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<zenrelin.ResSkillscore> list
        {
            get { return _list; }
        }
        /// <summary>
        /// Unknown-field store for the wrapper message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Message of twelve required ints on tags 1 to 12. Here equip and weapon are single ints,
    /// whereas Arenarobot has repeated lists with the same names; they are separate classes, so the
    /// two never collide.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCombatGrade")]
    public class ResCombatGrade : global::ProtoBuf.IExtensible
    {
        public ResCombatGrade() {}
        
        /// <summary>
        /// Every member starts at 0 through its wrapper and, being required, is written even when
        /// it stays 0.
        /// </summary>
        private EvalueInit _ID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        
        private EvalueInit _skill = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skill
        {
            get { return _skill.m_value; }
            set { _skill.m_value = value; }
        }
        
        /// <summary>
        /// card, equip, weapon, jewel and the members that follow are independent values; no code
        /// here sums or compares them.
        /// </summary>
        private EvalueInit _card = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"card", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int card
        {
            get { return _card.m_value; }
            set { _card.m_value = value; }
        }
        
        private EvalueInit _equip = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"equip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int equip
        {
            get { return _equip.m_value; }
            set { _equip.m_value = value; }
        }
        
        private EvalueInit _weapon = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int weapon
        {
            get { return _weapon.m_value; }
            set { _weapon.m_value = value; }
        }
        
        private EvalueInit _jewel = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"jewel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int jewel
        {
            get { return _jewel.m_value; }
            set { _jewel.m_value = value; }
        }
        
        private EvalueInit _kylin = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"kylin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int kylin
        {
            get { return _kylin.m_value; }
            set { _kylin.m_value = value; }
        }
        
        private EvalueInit _phalanx = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"phalanx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int phalanx
        {
            get { return _phalanx.m_value; }
            set { _phalanx.m_value = value; }
        }
        
        private EvalueInit _wing = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"wing", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int wing
        {
            get { return _wing.m_value; }
            set { _wing.m_value = value; }
        }
        
        private EvalueInit _avatar = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int avatar
        {
            get { return _avatar.m_value; }
            set { _avatar.m_value = value; }
        }
        
        private EvalueInit _pet = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"pet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pet
        {
            get { return _pet.m_value; }
            set { _pet.m_value = value; }
        }
        
        /// <summary>
        /// rune is the last tag, 12, in this message.
        /// </summary>
        private EvalueInit _rune = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"rune", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rune
        {
            get { return _rune.m_value; }
            set { _rune.m_value = value; }
        }
        /// <summary>
        /// Unknown-field store for ResCombatGrade.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wrapper message holding a repeated ResCombatGrade on tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCombatGradeList")]
    public class ResCombatGradeList : global::ProtoBuf.IExtensible
    {
        public ResCombatGradeList() {}
        
        /// <summary>
        /// Get-only readonly list that decoding fills in place.
        /// </summary>
        private readonly global::System.Collections.Generic.List<zenrelin.ResCombatGrade> _list = new global::System.Collections.Generic.List<zenrelin.ResCombatGrade>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<zenrelin.ResCombatGrade> list
        {
            get { return _list; }
        }
        /// <summary>
        /// Unknown-field store for the wrapper message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two required ints, id on tag 1 and num on tag 2; the layout matches Nor exactly, so bytes
    /// encoded from one type decode into the other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"First")]
    public class First : global::ProtoBuf.IExtensible
    {
        public First() {}
        
        /// <summary>
        /// id starts at 0 and is written even when 0.
        /// </summary>
        private EvalueInit _id = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }
        
        private EvalueInit _num = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num.m_value; }
            set { _num.m_value = value; }
        }
        /// <summary>
        /// Unknown-field store for First.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Same two-field layout as First, kept as a separate type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Nor")]
    public class Nor : global::ProtoBuf.IExtensible
    {
        public Nor() {}
        
        /// <summary>
        /// id and num behave exactly as in First.
        /// </summary>
        private EvalueInit _id = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }
        
        private EvalueInit _num = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num.m_value; }
            set { _num.m_value = value; }
        }
        /// <summary>
        /// Unknown-field store for Nor.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Message of eight required ints on tags 1 to 8; DiamondInfo holds two of these, one under IOS
    /// and one under AZ.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DiamondItem")]
    public class DiamondItem : global::ProtoBuf.IExtensible
    {
        public DiamondItem() {}
        
        /// <summary>
        /// RMB and diamond are plain ints with no relation enforced between them.
        /// </summary>
        private EvalueInit _RMB = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RMB", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RMB
        {
            get { return _RMB.m_value; }
            set { _RMB.m_value = value; }
        }
        private EvalueInit _diamond = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int diamond
        {
            get { return _diamond.m_value; }
            set { _diamond.m_value = value; }
        }
        /// <summary>
        /// fRewardnum and norRewardnum are separate fields on tags 3 and 4; no code here picks one
        /// over the other.
        /// </summary>
        private EvalueInit _fRewardnum = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"fRewardnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fRewardnum
        {
            get { return _fRewardnum.m_value; }
            set { _fRewardnum.m_value = value; }
        }
        private EvalueInit _norRewardnum = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"norRewardnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int norRewardnum
        {
            get { return _norRewardnum.m_value; }
            set { _norRewardnum.m_value = value; }
        }
        private EvalueInit _showRank = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"showRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int showRank
        {
            get { return _showRank.m_value; }
            set { _showRank.m_value = value; }
        }
        /// <summary>
        /// HasLimit is stored as an int, not a bool, so any int value round-trips unchanged.
        /// </summary>
        private EvalueInit _HasLimit = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"HasLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int HasLimit
        {
            get { return _HasLimit.m_value; }
            set { _HasLimit.m_value = value; }
        }
        /// <summary>
        /// VIPfirNum and VIPnorNum on tags 7 and 8 are independent of fRewardnum and norRewardnum
        /// above.
        /// </summary>
        private EvalueInit _VIPfirNum = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"VIPfirNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int VIPfirNum
        {
            get { return _VIPfirNum.m_value; }
            set { _VIPfirNum.m_value = value; }
        }
        private EvalueInit _VIPnorNum = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"VIPnorNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int VIPnorNum
        {
            get { return _VIPnorNum.m_value; }
            set { _VIPnorNum.m_value = value; }
        }
        /// <summary>
        /// Unknown-field store for DiamondItem.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Message mixing required ints, required strings and two nested DiamondItem messages on tags 1
    /// to 12.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DiamondInfo")]
    public class DiamondInfo : global::ProtoBuf.IExtensible
    {
        public DiamondInfo() {}
        
        private EvalueInit _ID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        /// <summary>
        /// String members start null until assigned or decoded; DataFormat.Default writes strings
        /// as length-delimited UTF-8.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _icon;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        /// <summary>
        /// Nested DiamondItem on tag 4, encoded as a length-delimited sub-message; the field stays
        /// null until assigned or decoded.
        /// </summary>
        private zenrelin.DiamondItem _IOS;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"IOS", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public zenrelin.DiamondItem IOS
        {
            get { return _IOS; }
            set { _IOS = value; }
        }
        /// <summary>
        /// Second nested DiamondItem on tag 5, held in its own field; nothing here requires IOS and
        /// AZ to be set together.
        /// </summary>
        private zenrelin.DiamondItem _AZ;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"AZ", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public zenrelin.DiamondItem AZ
        {
            get { return _AZ; }
            set { _AZ = value; }
        }
        /// <summary>
        /// perDayGive is a required int starting at 0.
        /// </summary>
        private EvalueInit _perDayGive = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"perDayGive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int perDayGive
        {
            get { return _perDayGive.m_value; }
            set { _perDayGive.m_value = value; }
        }
        /// <summary>
        /// ProductID is a string, unlike the int identifiers gifts_id and PublicGiftsID that
        /// follow.
        /// </summary>
        private string _ProductID;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"ProductID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ProductID
        {
            get { return _ProductID; }
            set { _ProductID = value; }
        }
        private EvalueInit _gifts_id = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"gifts_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gifts_id
        {
            get { return _gifts_id.m_value; }
            set { _gifts_id.m_value = value; }
        }
        private EvalueInit _PublicGiftsID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"PublicGiftsID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PublicGiftsID
        {
            get { return _PublicGiftsID.m_value; }
            set { _PublicGiftsID.m_value = value; }
        }
        /// <summary>
        /// Rewardnum is separate from the fRewardnum and norRewardnum fields inside each
        /// DiamondItem; no code here derives one from the others.
        /// </summary>
        private EvalueInit _Rewardnum = new EvalueInit (0);
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"Rewardnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Rewardnum
        {
            get { return _Rewardnum.m_value; }
            set { _Rewardnum.m_value = value; }
        }
        /// <summary>
        /// Describe and itemicon on tags 11 and 12 are plain strings like name and icon.
        /// </summary>
        private string _Describe;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"Describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Describe
        {
            get { return _Describe; }
            set { _Describe = value; }
        }
        private string _itemicon;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"itemicon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string itemicon
        {
            get { return _itemicon; }
            set { _itemicon = value; }
        }
        /// <summary>
        /// Unknown-field store for DiamondInfo, so tags above 12 from other encoders are kept on
        /// re-encode.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
