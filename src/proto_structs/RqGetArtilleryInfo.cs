/*
 * Declares two protobuf-net request contracts that put an RqData value in field 1 and building
 * identifiers in field 2. RqGetArtilleryInfo holds a single CapitalBuildingId, while
 * RqGetPlayerArtilleryInfo holds a list of them. Callers set the properties and pass the object to
 * a protobuf-net serializer, which writes and reads members by field number rather than by name.
 * Renaming a property therefore leaves the wire format alone, but changing a number breaks it.
 * Each class keeps an extension store, so fields it does not declare are kept across a decode and
 * re-encode.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"RqGetArtilleryInfo")]
    public partial class RqGetArtilleryInfo : ProtoBuf.IExtensible
    {
        public RqGetArtilleryInfo()
        {
        }

        private RqData _rqData;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        private CapitalBuildingId _bid;
        /// <summary>
        /// IsRequired makes protobuf-net write this member on every serialization instead of
        /// omitting it.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"bid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CapitalBuildingId bid
        {
            get { return _bid; }
            set { _bid = value;}
        }
        private IExtension extensionObject;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"RqGetPlayerArtilleryInfo")]
    public partial class RqGetPlayerArtilleryInfo : ProtoBuf.IExtensible
    {
        public RqGetPlayerArtilleryInfo()
        {
        }

        private RqData _rqData;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// The list is readonly with only a getter, so protobuf-net adds decoded items to this
        /// existing list. A message with no bid entries decodes to an empty list rather than null,
        /// and an empty list writes nothing.
        /// </summary>
        private readonly List<CapitalBuildingId> _bid = new List<CapitalBuildingId>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"bid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CapitalBuildingId> bid
        {
            get { return _bid; }
        }
        private IExtension extensionObject;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
