/*
 * Defines a protobuf-net message with an optional RpData, a string at tag 2 and a boolean at tag
 * 3. Every member may be absent on the wire, and unknown fields are preserved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpRechargeCompleted")]
    public class RpRechargeCompleted : IExtensible
    {
        private RpData _rpData;
        private string _itemId;
        private bool _rechargeOK = default(bool);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"itemId", DataFormat = DataFormat.Default)]
        public string itemId
        {
            // Written as key 0x12, a length and the UTF-8 bytes; for example "abc" becomes 0x12
            // 0x03 and three bytes. A null value is not written.
            get { return _itemId; }
            set { _itemId = value; }
        }

        /// <summary>
        /// DefaultValue false means false is never sent, so a missing field and an explicit false
        /// read back the same. True is written as 0x18 0x01.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"rechargeOK", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool rechargeOK
        {
            get { return _rechargeOK; }
            set { _rechargeOK = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
