/*
 * Carries the FrontierFortress entries as repeated protobuf-net field 2, next to the rpData block
 * in field 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpFrontierFortressWarfareInfo")]
    public class RpFrontierFortressWarfareInfo : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Built once with the object. Every field-2 record read from the wire is added here in
        /// arrival order, and an absent field leaves the list empty.
        /// </summary>
        private readonly List<FrontierFortress> _frontierFortress = new List<FrontierFortress>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"frontierFortress", DataFormat = DataFormat.Default)]
        public List<FrontierFortress> frontierFortress
        {
            get { return _frontierFortress; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
