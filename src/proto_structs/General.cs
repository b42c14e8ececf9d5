/*
 * Describes one general as a protobuf-net message. It holds an id, a name, experience as a long,
 * level, enhance and evolve counters, and a final leadership value. It also carries the general's
 * skills as a repeated GeneralSkillInfo list, a team position, and the type, level and quantity of
 * the unit it leads. Numeric fields are plain varints that are dropped when 0, and strings are
 * dropped when null. The unit fields have wider types here than in GeneralInMarchTeam, so values
 * copied between the two must fit both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"General")]
    public class General : IExtensible
    {
        /// <summary>
        /// curexp is a signed long. An experience value of 5000000 takes four bytes, and the type
        /// allows totals beyond the int range.
        /// </summary>
        private long _curexp = default(long);
        private int _enhanseTimes = default(int);
        private int _evolveTimes = default(int);
        private int _finalLeaderShip = default(int);
        private string _id;
        private int _level = default(int);
        private string _name;
        private readonly List<GeneralSkillInfo> _skillInfos = new List<GeneralSkillInfo>();
        private int _teamPosition = default(int);
        private int _unitLevel = default(int);
        private ulong _unitQty = default(ulong);
        private string _unitType;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"curexp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long curexp
        {
            get { return _curexp; }
            set { _curexp = value; }
        }

        /// <summary>
        /// enhanseTimes and evolveTimes are plain int counters, omitted at 0.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"enhanseTimes", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int enhanseTimes
        {
            get { return _enhanseTimes; }
            set { _enhanseTimes = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"evolveTimes", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int evolveTimes
        {
            get { return _evolveTimes; }
            set { _evolveTimes = value; }
        }

        /// <summary>
        /// finalLeaderShip is stored as received. The code does not derive it from the other
        /// fields.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"finalLeaderShip", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int finalLeaderShip
        {
            get { return _finalLeaderShip; }
            set { _finalLeaderShip = value; }
        }

        /// <summary>
        /// The id is a string, the same type that GeneralInMarchTeam.generalId uses.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// A repeated field. Each GeneralSkillInfo is a separate length-prefixed entry under tag 8.
        /// </summary>
        [ProtoMember(8, Name = @"skillInfos", DataFormat = DataFormat.Default)]
        public List<GeneralSkillInfo> skillInfos
        {
            // The list is readonly and has no setter. Deserialization appends into it, and an
            // empty list writes nothing.
            get { return _skillInfos; }
        }

        [ProtoMember(9, IsRequired = false, Name = @"teamPosition", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int teamPosition
        {
            get { return _teamPosition; }
            set { _teamPosition = value; }
        }

        /// <summary>
        /// unitLevel is an int here but a uint in GeneralInMarchTeam.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = @"unitLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int unitLevel
        {
            get { return _unitLevel; }
            set { _unitLevel = value; }
        }

        /// <summary>
        /// unitQty is a ulong here but a uint in GeneralInMarchTeam. Copying 5000000000 into the
        /// uint field would need a narrowing cast that loses the high bits.
        /// </summary>
        [ProtoMember(11, IsRequired = false, Name = @"unitQty", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong unitQty
        {
            get { return _unitQty; }
            set { _unitQty = value; }
        }

        /// <summary>
        /// A null unitType is skipped on write and reads back as null.
        /// </summary>
        [ProtoMember(12, IsRequired = false, Name = @"unitType", DataFormat = DataFormat.Default)]
        public string unitType
        {
            get { return _unitType; }
            set { _unitType = value; }
        }

        /// <summary>
        /// Holds unknown fields for round-tripping, created on demand.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
