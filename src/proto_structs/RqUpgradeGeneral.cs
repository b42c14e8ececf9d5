/*
 * Protobuf-net request message with the always-written field 1, an optional generalId string at
 * field 2, and a signed times count at field 3 sent as a plain varint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqUpgradeGeneral")]
    public class RqUpgradeGeneral : IExtensible
    {
        private RqData _rqData;
        private string _generalId;
        private int _times = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"generalId", DataFormat = DataFormat.Default)]
        public string generalId
        {
            get { return _generalId; }
            set { _generalId = value; }
        }

        /// <summary>
        /// A times value of 0 is omitted because of the zero default and reads back as 0; a
        /// negative count is sign-extended to ten bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"times", DataFormat = DataFormat.TwosComplement)]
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
