/*
 * Protobuf-net message with a single text string in field 1 and an unknown-field store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"TextWithTrans")]
    public class TextWithTrans : IExtensible
    {
        private string _text;
        private IExtension extensionObject;

        /// <summary>
        /// Written length-prefixed as UTF-8; a null text is skipped and reads back as null.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"text", DataFormat = DataFormat.Default)]
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
