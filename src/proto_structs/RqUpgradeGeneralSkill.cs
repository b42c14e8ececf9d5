/*
 * Protobuf-net request message with the always-written field 1, an optional generalId string at
 * field 2, and a repeated list of GeneralSkillInfo entries at field 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqUpgradeGeneralSkill")]
    public class RqUpgradeGeneralSkill : IExtensible
    {
        private RqData _rqData;
        private string _generalId;
        /// <summary>
        /// Created once and never replaced. The property has no setter, so protobuf-net fills the
        /// list by adding to it, and each entry goes out as a separate field-3 record.
        /// </summary>
        private readonly List<GeneralSkillInfo> _incrSkills = new List<GeneralSkillInfo>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"generalId", DataFormat = DataFormat.Default)]
        public string generalId
        {
            get { return _generalId; }
            set { _generalId = value; }
        }

        [ProtoMember(3, Name = @"incrSkills", DataFormat = DataFormat.Default)]
        public List<GeneralSkillInfo> incrSkills
        {
            get { return _incrSkills; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
