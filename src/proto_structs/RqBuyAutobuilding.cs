/*
 * Request message carrying the required rqData header and, as a string, the id of the city that
 * autobuilding is bought for.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqBuyAutobuilding")]
    public class RqBuyAutobuilding : IExtensible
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
        /// Optional string: when null it is not written, and a reader that finds no field 2 leaves
        /// cityId null.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"cityId", DataFormat = DataFormat.Default)]
        public string cityId
        {
            get { return _cityId; }
            set { _cityId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
