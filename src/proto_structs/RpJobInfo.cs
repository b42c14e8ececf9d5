/*
 * Describes one job record: the args and id strings, a uint duration, a ulong runAt and an int
 * type, plus the rpData block, as protobuf-net fields 1 to 6. Numbers travel as plain varints and
 * are skipped while 0. Strings are skipped while null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpJobInfo")]
    public class RpJobInfo : IExtensible
    {
        private RpData _rpData;
        private string _args;
        /// <summary>
        /// Zero is never written, so a duration of 0 and a missing field 3 read back alike.
        /// </summary>
        private uint _duration = default(uint);
        private string _id;
        /// <summary>
        /// A ulong varint needs up to ten bytes, and values below 128 fit in one.
        /// </summary>
        private ulong _runAt = default(ulong);
        /// <summary>
        /// A negative type such as -1 takes ten bytes on the wire, because TwosComplement is not
        /// zigzag.
        /// </summary>
        private int _type = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"args", DataFormat = DataFormat.Default)]
        public string args
        {
            get { return _args; }
            set { _args = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"duration", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"runAt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong runAt
        {
            get { return _runAt; }
            set { _runAt = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Creates extensionObject only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
