/*
 * Places one general into a march team as a protobuf-net message. It holds the general's string
 * id, its team position, and the unit level, quantity and type it brings. The unit level and
 * quantity are uint here, while General stores them as int and ulong.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"GeneralInMarchTeam")]
    public class GeneralInMarchTeam : IExtensible
    {
        /// <summary>
        /// Holds the same string id that General.id carries. A null id is skipped on write.
        /// </summary>
        private string _generalId;
        private int _teamPosition = default(int);
        private uint _unitLevel = default(uint);
        private uint _unitQty = default(uint);
        private string _unitType;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"generalId", DataFormat = DataFormat.Default)]
        public string generalId
        {
            get { return _generalId; }
            set { _generalId = value; }
        }

        /// <summary>
        /// The team position is a signed int, omitted when 0.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"teamPosition", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int teamPosition
        {
            get { return _teamPosition; }
            set { _teamPosition = value; }
        }

        /// <summary>
        /// unitLevel and unitQty are unsigned 32-bit varints. A quantity of 10000 takes two bytes,
        /// and the largest value they can hold is 4294967295.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"unitLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint unitLevel
        {
            get { return _unitLevel; }
            set { _unitLevel = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"unitQty", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint unitQty
        {
            get { return _unitQty; }
            set { _unitQty = value; }
        }

        /// <summary>
        /// A null unitType is skipped on write.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"unitType", DataFormat = DataFormat.Default)]
        public string unitType
        {
            get { return _unitType; }
            set { _unitType = value; }
        }

        /// <summary>
        /// Returns the unknown-field store, creating it only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
