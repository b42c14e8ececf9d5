/*
 * Carries a list of General records as repeated protobuf-net field 2, plus the rpData block in
 * field 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpGeneralList")]
    public class RpGeneralList : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Readonly and created with the object. Decoding appends each General in order, so the
        /// same instance is returned before and after a read.
        /// </summary>
        private readonly List<General> _generalList = new List<General>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"generalList", DataFormat = DataFormat.Default)]
        public List<General> generalList
        {
            get { return _generalList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
