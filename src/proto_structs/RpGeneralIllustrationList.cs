/*
 * Transports GeneralIllustration entries as repeated protobuf-net field 2, together with the
 * rpData block in field 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpGeneralIllustrationList")]
    public class RpGeneralIllustrationList : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Never null. Entries read from the wire are appended here, and an empty list writes no
        /// field 2 at all.
        /// </summary>
        private readonly List<GeneralIllustration> _list = new List<GeneralIllustration>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"list", DataFormat = DataFormat.Default)]
        public List<GeneralIllustration> list
        {
            get { return _list; }
        }

        /// <summary>
        /// Returns extensionObject, and creates it only on request.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
