/*
 * Defines a protobuf-net message pairing an optional RpData at tag 1 with a repeated list of
 * TournamentInfo entries at tag 2. Unknown fields survive a round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpTournamentList")]
    public class RpTournamentList : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Has no setter, so callers fill it with Add. Entries keep their order on the wire, and an
        /// empty list writes nothing for tag 2.
        /// </summary>
        private readonly List<TournamentInfo> _tournamentList = new List<TournamentInfo>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"tournamentList", DataFormat = DataFormat.Default)]
        public List<TournamentInfo> tournamentList
        {
            get { return _tournamentList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
