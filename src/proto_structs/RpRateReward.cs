/*
 * Defines a protobuf-net message with an optional RpData at tag 1 and a boolean flag at tag 2.
 * Unknown fields are preserved through the extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpRateReward")]
    public class RpRateReward : IExtensible
    {
        private RpData _rpData;
        private bool _success = default(bool);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// With DefaultValue false, protobuf-net leaves the field out when it is false, so a reader
        /// cannot tell false from absent. True is sent as key 0x10 followed by 0x01.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"success", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool success
        {
            get { return _success; }
            set { _success = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
