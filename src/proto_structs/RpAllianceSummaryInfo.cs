/*
 * Protobuf-net message with two optional nested messages: RpData at tag 1 and AllianceInfo at tag
 * 2. Each is written length-delimited and skipped when null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpAllianceSummaryInfo")]
    public class RpAllianceSummaryInfo : IExtensible
    {
        private RpData _rpData;
        private AllianceInfo _info;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// When tag 2 is missing, info stays null after reading, so callers must check it before
        /// using it.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = DataFormat.Default)]
        public AllianceInfo info
        {
            get { return _info; }
            set { _info = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
