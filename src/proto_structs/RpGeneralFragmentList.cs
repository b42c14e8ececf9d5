/*
 * Transports a GeneralFragment list as repeated protobuf-net field 2, beside the rpData block in
 * field 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpGeneralFragmentList")]
    public class RpGeneralFragmentList : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Readonly and preallocated, so it is never null. protobuf-net adds each decoded fragment
        /// to it in wire order.
        /// </summary>
        private readonly List<GeneralFragment> _list = new List<GeneralFragment>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"list", DataFormat = DataFormat.Default)]
        public List<GeneralFragment> list
        {
            get { return _list; }
        }

        /// <summary>
        /// Exposes extensionObject, so fields this contract lacks survive a read-then-write cycle.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
