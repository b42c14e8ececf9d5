/*
 * Request contract with the RqData header and two repeated string lists, fragmentTypes and
 * generalIds. Callers add to the lists, and protobuf-net writes each string as its own field
 * record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqDeCompositeGeneral")]
    public class RqDeCompositeGeneral : IExtensible
    {
        private RqData _rqData;
        /// <summary>
        /// Both lists are created at construction and are readonly, so they are never null.
        /// Deserialization appends to these same instances instead of replacing them.
        /// </summary>
        private readonly List<string> _fragmentTypes = new List<string>();
        private readonly List<string> _generalIds = new List<string>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// Getter-only repeated field: an empty list writes nothing, while two strings write two
        /// separate field-2 records in order. The two lists are independent, and nothing here keeps
        /// their lengths equal.
        /// </summary>
        [ProtoMember(2, Name = @"fragmentTypes", DataFormat = DataFormat.Default)]
        public List<string> fragmentTypes
        {
            get { return _fragmentTypes; }
        }

        [ProtoMember(3, Name = @"generalIds", DataFormat = DataFormat.Default)]
        public List<string> generalIds
        {
            get { return _generalIds; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
