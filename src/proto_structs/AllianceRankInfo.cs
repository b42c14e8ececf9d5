using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    /// <summary>
    /// One alliance's row in the alliance rank list: info is the value ranked on (the power).
    /// </summary>
    [Serializable, ProtoContract(Name = @"AllianceRankInfo")]
    public class AllianceRankInfo : IExtensible
    {
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        public string id { get; set; }

        [ProtoMember(2, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        public int rank { get; set; }

        [ProtoMember(3, IsRequired = false, Name = @"camp", DataFormat = DataFormat.TwosComplement)]
        public int camp { get; set; }

        [ProtoMember(4, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name { get; set; }

        [ProtoMember(5, IsRequired = false, Name = @"tag", DataFormat = DataFormat.Default)]
        public string tag { get; set; }

        [ProtoMember(6, IsRequired = false, Name = @"info", DataFormat = DataFormat.Default)]
        public string info { get; set; }

        [ProtoMember(7, IsRequired = false, Name = @"flag", DataFormat = DataFormat.Default)]
        public string flag { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
