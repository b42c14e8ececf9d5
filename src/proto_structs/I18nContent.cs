/*
 * Describes a protobuf-net message made of a key string and a repeated list of LocalePair entries,
 * stored under wire fields 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"I18nContent")]
    public class I18nContent : IExtensible
    {
        private string _key;
        /// <summary>
        /// Never null and never replaced; decoded LocalePair entries are appended to it in the
        /// order they arrive.
        /// </summary>
        private readonly List<LocalePair> _replaces = new List<LocalePair>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"key", DataFormat = DataFormat.Default)]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }

        [ProtoMember(2, Name = @"replaces", DataFormat = DataFormat.Default)]
        public List<LocalePair> replaces
        {
            get { return _replaces; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
