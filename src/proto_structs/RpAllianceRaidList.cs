using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpAllianceRaidList")]
    public class RpAllianceRaidList : IExtensible
    {
        private RpData _rpData;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"page", DataFormat = DataFormat.TwosComplement)]
        public uint page { get; set; }

        [ProtoMember(3, IsRequired = false, Name = @"totalPage", DataFormat = DataFormat.TwosComplement)]
        public uint totalPage { get; set; }


        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
