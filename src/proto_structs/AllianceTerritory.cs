/*
 * Describes one alliance territory as a protobuf message with eleven members under tags 1 to 11,
 * in the alphabetical order of the names. It holds id and type strings, a completed flag,
 * endurance values with their update time, unsigned coordinates and a nested AllianceStronghold.
 * Decoding sets only the tags present, leaving other members null, zero or false. Unknown tags
 * survive in the extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"AllianceTerritory")]
    public class AllianceTerritory : IExtensible
    {
        private string _aid;
        private bool _completed = default(bool);
        private string _createdBy;
        /// <summary>
        /// Unsigned, so it cannot carry a negative value; zero is the default and is not written.
        /// </summary>
        private uint _enduBuffIn10K = default(uint);
        /// <summary>
        /// endurance is signed while enduBuffIn10K is unsigned, so a negative endurance encodes as
        /// a ten-byte varint.
        /// </summary>
        private int _endurance = default(int);
        /// <summary>
        /// Setting endurance does not touch this value; a caller that changes one must set the
        /// other itself.
        /// </summary>
        private ulong _enduranceUpdatedAt = default(ulong);
        private string _id;
        /// <summary>
        /// A nested message that stays null unless tag 8 is present; when it is set, its team list
        /// is written inside this message.
        /// </summary>
        private AllianceStronghold _stronghold;
        private string _type;
        private uint _x = default(uint);
        private uint _y = default(uint);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"aid", DataFormat = DataFormat.Default)]
        public string aid
        {
            get { return _aid; }
            set { _aid = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"completed", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool completed
        {
            get { return _completed; }
            set { _completed = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"createdBy", DataFormat = DataFormat.Default)]
        public string createdBy
        {
            get { return _createdBy; }
            set { _createdBy = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"enduBuffIn10K", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint enduBuffIn10K
        {
            get { return _enduBuffIn10K; }
            set { _enduBuffIn10K = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"endurance", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int endurance
        {
            get { return _endurance; }
            set { _endurance = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"enduranceUpdatedAt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong enduranceUpdatedAt
        {
            get { return _enduranceUpdatedAt; }
            set { _enduranceUpdatedAt = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(8, IsRequired = false, Name = @"stronghold", DataFormat = DataFormat.Default)]
        public AllianceStronghold stronghold
        {
            get { return _stronghold; }
            set { _stronghold = value; }
        }

        /// <summary>
        /// A free string rather than an enum, so any value round-trips without a check.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name = @"type", DataFormat = DataFormat.Default)]
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Unsigned, unlike the signed x and y of AllianceMember and AllianceMainHall, so an int
        /// cast from a negative value would wrap to a large number.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = @"x", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint x
        {
            get { return _x; }
            set { _x = value; }
        }

        [ProtoMember(11, IsRequired = false, Name = @"y", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint y
        {
            get { return _y; }
            set { _y = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
