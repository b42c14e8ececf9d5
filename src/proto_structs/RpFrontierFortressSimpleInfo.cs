/*
 * Returns a repeated FrontierFortressSimple list as protobuf-net field 2, alongside the rpData
 * block in field 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpFrontierFortressSimpleInfo")]
    public class RpFrontierFortressSimpleInfo : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Readonly, so protobuf-net appends decoded items to this instance. The wire order is the
        /// order kept here, and a message with no field 2 leaves the list empty, not null.
        /// </summary>
        private readonly List<FrontierFortressSimple> _simpleInfo = new List<FrontierFortressSimple>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"simpleInfo", DataFormat = DataFormat.Default)]
        public List<FrontierFortressSimple> simpleInfo
        {
            get { return _simpleInfo; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
