/*
 * Carries a single optional string, cityId at tag 1, as a protobuf-net message. With cityId unset,
 * it serializes to zero bytes unless extension data is held.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"CityEnduranceItemArgs")]
    public class CityEnduranceItemArgs : IExtensible
    {
        private string _cityId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"cityId", DataFormat = DataFormat.Default)]
        public string cityId
        {
            get { return _cityId; }
            set { _cityId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
