/*
 * Wraps a single player id string under tag 1 as a protobuf message; with the id null, the encoded
 * message holds nothing but extension data kept from an earlier decode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"AllianceMoveCityItemArgs")]
    public class AllianceMoveCityItemArgs : IExtensible
    {
        private string _playerId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.Default)]
        public string playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
