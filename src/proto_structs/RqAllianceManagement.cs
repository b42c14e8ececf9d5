using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_structs
{
    /// <summary>
    /// Changes the player's alliance (H_ALLIANCE_MANAGEMENT) in the way its type names; a new banner
    /// (MANAGEMENT_CHANGE_FLAG) comes as its flag string.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RqAllianceManagement")]
    public class RqAllianceManagement : IExtensible
    {
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData { get; set; }

        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.Default)]
        public AllianceManagementType type { get; set; }

        [ProtoMember(3, IsRequired = false, Name = @"flag", DataFormat = DataFormat.Default)]
        public string flag { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
