/*
 * Protobuf-net message that pairs an optional RpData at tag 1 with a repeated MarchTeam list at
 * tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpArenaMarchTeamList")]
    public class RpArenaMarchTeamList : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// The list is get-only and preallocated. Teams read from the wire are appended in order,
        /// and an empty list writes nothing.
        /// </summary>
        private readonly List<MarchTeam> _marchTeamList = new List<MarchTeam>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"marchTeamList", DataFormat = DataFormat.Default)]
        public List<MarchTeam> marchTeamList
        {
            get { return _marchTeamList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
