/*
 * Protobuf-net message that pairs the shared rpData field with an integer errorId and a text
 * message. A zero errorId and a null message are both left off the wire, so a reader sees zero and
 * null for them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpError")]
    public class RpError : IExtensible
    {
        private RpData _rpData;
        private int _errorId = default(int);
        private string _message;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// Varint-encoded. Negative codes are accepted but take ten bytes each.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"errorId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int errorId
        {
            get { return _errorId; }
            set { _errorId = value; }
        }

        /// <summary>
        /// No default is declared, so it stays null unless field 3 is present.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"message", DataFormat = DataFormat.Default)]
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
