/*
 * Defines a protobuf-net message with two optional members: an RpData message at tag 1 and a raw
 * byte array at tag 2. Fields with tags this class does not know are kept through the extension
 * object when read, and written back on the next serialize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpRandomKey")]
    public class RpRandomKey : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Stays null until it is set or read from the wire, and a null array is left out of the
        /// output. When set, it is written as key byte 0x12 (tag 2 shifted left 3, or wire type 2),
        /// then the length, then the bytes.
        /// </summary>
        private byte[] _encryptedKey;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// The connection's random key, encrypted with the public key the client sent.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"encryptedKey", DataFormat = DataFormat.Default)]
        public byte[] encryptedKey
        {
            get { return _encryptedKey; }
            set { _encryptedKey = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
