/*
 * Pairs an RpData with one AllianceInfo as two optional nested protobuf messages. Both start null
 * and stay null when their field is absent, so a reader must check allianceInfo before use. A null
 * member is not written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpAllianceInfo")]
    public class RpAllianceInfo : IExtensible
    {
        private RpData _rpData;
        private AllianceInfo _allianceInfo;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"allianceInfo", DataFormat = DataFormat.Default)]
        public AllianceInfo allianceInfo
        {
            get { return _allianceInfo; }
            set { _allianceInfo = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
