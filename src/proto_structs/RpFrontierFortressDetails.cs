/*
 * Holds one protobuf-net message: an rpData block, an attacker and a defender FFortressCamp, two
 * long values and a tileId, bound to wire fields 1 to 6. Reading fills each private field through
 * its setter. Writing emits only members that are set or nonzero. Field numbers this contract does
 * not list are kept in extensionObject, so they are written back unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpFrontierFortressDetails")]
    public class RpFrontierFortressDetails : IExtensible
    {
        private RpData _rpData;
        private FFortressCamp _attacker;
        private FFortressCamp _defender;
        /// <summary>
        /// Both long fields use plain varint encoding (TwosComplement), not zigzag, and are left
        /// off the wire while they are 0, matching DefaultValue. A value of -1 therefore costs ten
        /// bytes, while 1 costs one.
        /// </summary>
        private long _lastMatchAt = default(long);
        private long _takenAt = default(long);
        private string _tileId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"attacker", DataFormat = DataFormat.Default)]
        public FFortressCamp attacker
        {
            get { return _attacker; }
            set { _attacker = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"defender", DataFormat = DataFormat.Default)]
        public FFortressCamp defender
        {
            get { return _defender; }
            set { _defender = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"lastMatchAt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long lastMatchAt
        {
            get { return _lastMatchAt; }
            set { _lastMatchAt = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"takenAt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long takenAt
        {
            get { return _takenAt; }
            set { _takenAt = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"tileId", DataFormat = DataFormat.Default)]
        public string tileId
        {
            get { return _tileId; }
            set { _tileId = value; }
        }

        /// <summary>
        /// protobuf-net calls this to reach extensionObject, and allocates it only when
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
