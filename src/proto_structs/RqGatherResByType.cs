/*
 * Protobuf-net request message: field 1 is always written, while the cityId string at field 2 and
 * the ResourceType value at field 3 are optional. Incoming fields the class does not declare are
 * kept for re-serialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqGatherResByType")]
    public class RqGatherResByType : IExtensible
    {
        private RqData _rqData;
        /// <summary>
        /// A null cityId is left off the wire, so after decoding the receiver sees null whether the
        /// sender set null or never set it.
        /// </summary>
        private string _cityId;
        private ResourceType _type;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"cityId", DataFormat = DataFormat.Default)]
        public string cityId
        {
            get { return _cityId; }
            set { _cityId = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = DataFormat.Default)]
        public ResourceType type
        {
            get { return _type; }
            set { _type = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
