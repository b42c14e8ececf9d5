/*
 * Protobuf-net message pairing a level with a count, both signed ints written as varints.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"SuperPveTime")]
    public class SuperPveTime : IExtensible
    {
        private int _lv = default(int);
        private int _times = default(int);
        private IExtension extensionObject;

        /// <summary>
        /// Zero is the declared default, so lv = 0 is omitted and an absent field reads back as 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"lv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }

        /// <summary>
        /// As TwosComplement rather than ZigZag, times = -1 costs ten bytes while 5 costs one.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"times", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int times
        {
            get { return _times; }
            set { _times = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
