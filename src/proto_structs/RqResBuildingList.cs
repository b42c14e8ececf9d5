/*
 * Request message that carries a cityId string with the shared rqData block, both under required
 * tags 1 and 2.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqResBuildingList")]
    public class RqResBuildingList : IExtensible
    {
        private RqData _rqData;
        private string _cityId;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// cityId is at tag 2 here but at tag 3 in RqResearch, so code that copies it between
        /// messages must map by property, not by tag.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"cityId", DataFormat = DataFormat.Default)]
        public string cityId
        {
            get { return _cityId; }
            set { _cityId = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
