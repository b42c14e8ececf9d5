/*
 * Carries a city id and a target x/y pair for a relocate item as a three-field protobuf message,
 * with no checks on the coordinates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RelocateItemArgs")]
    public class RelocateItemArgs : IExtensible
    {
        private string _cityId;
        /// <summary>
        /// The coordinates are unsigned and cannot be negative. Zero may be left off the wire
        /// because of DefaultValue, and an absent field reads back as zero, so an explicit zero and
        /// a missing value look the same.
        /// </summary>
        private uint _x = default(uint);
        private uint _y = default(uint);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"cityId", DataFormat = DataFormat.Default)]
        public string cityId
        {
            get { return _cityId; }
            set { _cityId = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"x", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint x
        {
            get { return _x; }
            set { _x = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"y", DataFormat = DataFormat.TwosComplement)]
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
