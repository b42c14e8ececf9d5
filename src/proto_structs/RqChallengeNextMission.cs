/*
 * Request message to challenge the next mission with the team marchTeamId. Both properties are
 * auto-properties, and both are optional, rqData included.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqChallengeNextMission")]
    public class RqChallengeNextMission : IExtensible
    {
        private IExtension extensionObject;

        /// <summary>
        /// A null rqData is skipped on write instead of being sent.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData { get; set; }

        [ProtoMember(2, IsRequired = false, Name = @"marchTeamId", DataFormat = DataFormat.Default)]
        public string marchTeamId { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
