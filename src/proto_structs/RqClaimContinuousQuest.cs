/*
 * Request contract for protobuf-net that pairs the RqData header at field 1 with an integer day at
 * field 2. Both properties only wrap their backing fields, so the values sent are exactly what the
 * caller set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqClaimContinuousQuest")]
    public class RqClaimContinuousQuest : IExtensible
    {
        private RqData _rqData;
        private int _day = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// day is written as a varint, and because its DefaultValue is 0, a day of 0 is left off
        /// the wire and reads back as 0. A day of 3 takes one byte after the tag, while a negative
        /// day takes ten bytes because TwosComplement sign-extends it to 64 bits.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"day", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
