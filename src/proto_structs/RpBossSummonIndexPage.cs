/*
 * Protobuf-net message combining the shared rpData field, a list of BossSummonStrongHold entries
 * and an integer nextMonsterId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpBossSummonIndexPage")]
    public class RpBossSummonIndexPage : IExtensible
    {
        private RpData _rpData;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// Never null because it is created inline. Deserialization appends each field-2 element to
        /// this instance.
        /// </summary>
        [ProtoMember(2, Name = @"strongHoldList", DataFormat = DataFormat.Default)]
        public List<BossSummonStrongHold> strongHoldList { get; } = new List<BossSummonStrongHold>();

        /// <summary>
        /// Written as a varint. Zero is the implicit default and is omitted, while a negative id
        /// would cost ten bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"nextMonsterId", DataFormat = DataFormat.TwosComplement)]
        public int nextMonsterId { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
