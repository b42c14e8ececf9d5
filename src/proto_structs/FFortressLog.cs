/*
 * Records one fortress battle entry as a protobuf-net message. Fields 1 to 3 and 8 describe the
 * first side: name, camp, win count and mass flag. Fields 4 to 6 and 9 describe the second side in
 * the same shape. Field 7 holds the entry's id, field 10 its log type, and field 11 the integer
 * winner. The field numbers follow the alphabetical order of the property names, so a new property
 * must take an unused number rather than shifting existing ones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"FFortressLog")]
    public class FFortressLog : IExtensible
    {
        private string _attacker;
        private CampType _attackerCamp;
        private int _attackerWinTimes = default(int);
        private string _defender;
        private CampType _defenderCamp;
        private int _defenderWinTimes = default(int);
        private string _id;
        private bool _isAttMass = default(bool);
        private bool _isDefMass = default(bool);
        private FFortressLogType _type;
        private int _winner = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"attacker", DataFormat = DataFormat.Default)]
        public string attacker
        {
            get { return _attacker; }
            set { _attacker = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"attackerCamp", DataFormat = DataFormat.Default)]
        public CampType attackerCamp
        {
            get { return _attackerCamp; }
            set { _attackerCamp = value; }
        }

        /// <summary>
        /// The win counts are plain varints, with the default 0 omitted. A count of 3 costs one
        /// byte after the tag, and a negative count would cost ten.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"attackerWinTimes", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int attackerWinTimes
        {
            get { return _attackerWinTimes; }
            set { _attackerWinTimes = value; }
        }

        /// <summary>
        /// This is the second side's name. Like the first side's name, a null value is skipped on
        /// write.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"defender", DataFormat = DataFormat.Default)]
        public string defender
        {
            get { return _defender; }
            set { _defender = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"defenderCamp", DataFormat = DataFormat.Default)]
        public CampType defenderCamp
        {
            get { return _defenderCamp; }
            set { _defenderCamp = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"defenderWinTimes", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int defenderWinTimes
        {
            get { return _defenderWinTimes; }
            set { _defenderWinTimes = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The two mass flags are varint 0 or 1. A false value equals the declared default and is
        /// never written, so a reader cannot tell an explicit false from an absent field.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = @"isAttMass", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isAttMass
        {
            get { return _isAttMass; }
            set { _isAttMass = value; }
        }

        [ProtoMember(9, IsRequired = false, Name = @"isDefMass", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isDefMass
        {
            get { return _isDefMass; }
            set { _isDefMass = value; }
        }

        /// <summary>
        /// The log type is an enum with no DefaultValue attribute. How it is stored is decided by
        /// the FFortressLogType definition.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = @"type", DataFormat = DataFormat.Default)]
        public FFortressLogType type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// The winner is stored as an int rather than as a camp or a name. Its meaning comes from
        /// the code that sets it. Zero is the default and is omitted.
        /// </summary>
        [ProtoMember(11, IsRequired = false, Name = @"winner", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int winner
        {
            get { return _winner; }
            set { _winner = value; }
        }

        /// <summary>
        /// Keeps fields this class does not declare, so that a newer sender's data is passed
        /// through on re-serialization.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
