/*
 * Carries a GmPlayer list as repeated protobuf-net field 2, beside the rpData block in field 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpInitGmPlayers")]
    public class RpInitGmPlayers : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Created with the object and never reassigned, so it is never null. Each decoded player
        /// is appended, and duplicates are kept.
        /// </summary>
        private readonly List<GmPlayer> _players = new List<GmPlayer>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"players", DataFormat = DataFormat.Default)]
        public List<GmPlayer> players
        {
            get { return _players; }
        }

        /// <summary>
        /// Returns extensionObject, and allocates it only when asked.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
