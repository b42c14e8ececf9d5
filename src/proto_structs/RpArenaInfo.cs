using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpArenaInfo")]
    public class RpArenaInfo : IExtensible
    {
        private RpData _rpData;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        public uint rank { get; set; }

        [ProtoMember(3, IsRequired = false, Name = @"score", DataFormat = DataFormat.TwosComplement)]
        public uint score { get; set; }

        [ProtoMember(4, IsRequired = false, Name = @"remainTimes", DataFormat = DataFormat.TwosComplement)]
        public uint remainTimes { get; set; }

        [ProtoMember(5, IsRequired = false, Name = @"purchaseTimes", DataFormat = DataFormat.TwosComplement)]
        public uint purchaseTimes { get; set; }

        [ProtoMember(6, IsRequired = false, Name = @"updatedAt", DataFormat = DataFormat.TwosComplement)]
        public long updatedAt { get; set; }

        [ProtoMember(7, IsRequired = false, Name = @"lastFightAt", DataFormat = DataFormat.TwosComplement)]
        public long lastFightAt { get; set; }

        [ProtoMember(8, Name = @"opponents", DataFormat = DataFormat.Default)]
        public List<ArenaPlayerInfo> opponents { get; } = new List<ArenaPlayerInfo>();


        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
