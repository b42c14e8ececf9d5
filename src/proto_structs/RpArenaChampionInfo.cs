using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpArenaChampionInfo")]
    public class RpArenaChampionInfo : IExtensible
    {
        private RpData _rpData;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"championName", DataFormat = DataFormat.Default)]
        public string championName { get; set; }

        [ProtoMember(3, IsRequired = false, Name = @"championTag", DataFormat = DataFormat.Default)]
        public string championTag { get; set; }


        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
