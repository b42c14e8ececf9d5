/*
 * Wraps a single name string, field 1, as a protobuf-net message for one general illustration
 * entry. A null name produces an empty message on the wire.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"GeneralIllustration")]
    public class GeneralIllustration : IExtensible
    {
        private string _name;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Stores unknown fields so they survive a read-then-write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
