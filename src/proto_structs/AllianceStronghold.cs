/*
 * Holds a repeated MarchTeam list under tag 1. The list is created with the object and has no
 * setter, so it is never null and decoding appends into it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"AllianceStronghold")]
    public class AllianceStronghold : IExtensible
    {
        private readonly List<MarchTeam> _teams = new List<MarchTeam>();
        private IExtension extensionObject;

        [ProtoMember(1, Name = @"teams", DataFormat = DataFormat.Default)]
        public List<MarchTeam> teams
        {
            get { return _teams; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
