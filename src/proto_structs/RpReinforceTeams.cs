/*
 * Defines a protobuf-net message that wraps an optional RpData and a repeated list of
 * RpReinforceTeam messages. Each element keeps its own RpData and its own unknown fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpReinforceTeams")]
    public class RpReinforceTeams : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Never null. Each team is written as key 0x12 followed by its length-prefixed bytes, and
        /// teams are read back in the order they were sent.
        /// </summary>
        private readonly List<RpReinforceTeam> _teams = new List<RpReinforceTeam>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"teams", DataFormat = DataFormat.Default)]
        public List<RpReinforceTeam> teams
        {
            get { return _teams; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
