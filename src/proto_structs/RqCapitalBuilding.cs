/*
 * Request message naming one capital building by its CapitalBuildingId bid, sent with the required
 * rqData header as protobuf fields 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqCapitalBuilding")]
    public class RqCapitalBuilding : IExtensible
    {
        private RqData _rqData;
        private CapitalBuildingId _bid;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// bid is optional, so a reader may receive the request without it and then holds the
        /// type's default for bid.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"bid", DataFormat = DataFormat.Default)]
        public CapitalBuildingId bid
        {
            get { return _bid; }
            set { _bid = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
