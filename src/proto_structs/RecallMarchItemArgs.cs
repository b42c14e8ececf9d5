/*
 * Carries the march team id for a recall item as protobuf field 1. The string starts null and
 * stays null if the field is absent, and unknown fields are kept for round trips.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RecallMarchItemArgs")]
    public class RecallMarchItemArgs : IExtensible
    {
        private string _marchTeamId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"marchTeamId", DataFormat = DataFormat.Default)]
        public string marchTeamId
        {
            get { return _marchTeamId; }
            set { _marchTeamId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
