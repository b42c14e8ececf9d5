/*
 * Request message in which a camp leader asks to use the skill whose unsigned id is skillId,
 * behind the required rqData header.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqCampLeaderUseSkill")]
    public class RqCampLeaderUseSkill : IExtensible
    {
        private RqData _rqData;
        /// <summary>
        /// The default of 0 is omitted when writing, so a skillId of 0 produces a message that
        /// holds only rqData. Ids above int.MaxValue still fit because the type is uint.
        /// </summary>
        private uint _skillId = default(uint);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"skillId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint skillId
        {
            get { return _skillId; }
            set { _skillId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
