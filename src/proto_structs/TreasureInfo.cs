/*
 * Protobuf-net message for one treasure record, mixing id strings, map coordinates, a
 * TreasureStatus, a tid and two signed 64-bit values named for creation and taking. All fields are
 * optional: integers equal to 0 and null strings are not written, so a receiver cannot tell 0 from
 * absent. Unknown fields are kept for re-encoding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"TreasureInfo")]
    public class TreasureInfo : IExtensible
    {
        /// <summary>
        /// createdAt and takenAt are signed longs sent TwosComplement; 0 is the default and
        /// omitted, so a takenAt of 0 reads the same as one never sent.
        /// </summary>
        private long _createdAt = default(long);
        private string _id;
        private string _playerId;
        private TreasureStatus _status;
        private long _takenAt = default(long);
        private int _tid = default(int);
        private int _x = default(int);
        private int _y = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"createdAt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long createdAt
        {
            get { return _createdAt; }
            set { _createdAt = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.Default)]
        public string playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        /// <summary>
        /// Holds TREASURE_MINING, the enum's 0, on a new instance or a decoded one without field 4.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"status", DataFormat = DataFormat.Default)]
        public TreasureStatus status
        {
            get { return _status; }
            set { _status = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"takenAt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long takenAt
        {
            get { return _takenAt; }
            set { _takenAt = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"tid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int tid
        {
            get { return _tid; }
            set { _tid = value; }
        }

        /// <summary>
        /// x and y are signed; a negative coordinate such as -1 costs ten bytes, since
        /// TwosComplement does not ZigZag-encode.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"x", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }

        [ProtoMember(8, IsRequired = false, Name = @"y", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
