/*
 * Represents one key and value string pair as a protobuf-net message; I18nContent holds a list of
 * these.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"LocalePair")]
    public class LocalePair : IExtensible
    {
        private string _key;
        private string _value;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"key", DataFormat = DataFormat.Default)]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"value", DataFormat = DataFormat.Default)]
        public string value
        {
            get { return _value; }
            // Inside this setter the bare word value is the incoming parameter, not the property
            // of the same name, so the assignment stores the new string.
            set { _value = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
