/*
 * Carries the same fortress state as FrontierFortress without the taken-at time. The field numbers
 * differ: here roundBegin is 2, roundTime is 3 and takenBy is 4, whereas FrontierFortress uses 3,
 * 4 and 5. Bytes written by one class therefore cannot be read as the other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"FrontierFortressSimple")]
    public class FrontierFortressSimple : IExtensible
    {
        /// <summary>
        /// Starts as null. A message without field 1 leaves it null after deserialization.
        /// </summary>
        private FFortressPos _ffPos;
        private bool _roundBegin = default(bool);
        private ulong _roundTime = default(ulong);
        private CampType _takenBy;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"ffPos", DataFormat = DataFormat.Default)]
        public FFortressPos ffPos
        {
            get { return _ffPos; }
            set { _ffPos = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"roundBegin", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool roundBegin
        {
            get { return _roundBegin; }
            set { _roundBegin = value; }
        }

        /// <summary>
        /// Unsigned varint. It is omitted when 0, which is also its value before any round time is
        /// set.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"roundTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong roundTime
        {
            get { return _roundTime; }
            set { _roundTime = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"takenBy", DataFormat = DataFormat.Default)]
        public CampType takenBy
        {
            get { return _takenBy; }
            set { _takenBy = value; }
        }

        /// <summary>
        /// Holds unknown fields for round-tripping, created on demand.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
