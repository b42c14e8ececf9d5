/*
 * Pairs a gmName string with a playerId string as a protobuf-net message. Each is written only
 * when non-null, and unknown fields are kept through the extension hook.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"GmPlayer")]
    public class GmPlayer : IExtensible
    {
        private string _gmName;
        private string _playerId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"gmName", DataFormat = DataFormat.Default)]
        public string gmName
        {
            get { return _gmName; }
            set { _gmName = value; }
        }

        /// <summary>
        /// The player id is a string, not a number, so ids are compared as text.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.Default)]
        public string playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        /// <summary>
        /// Creates the unknown-field store only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
