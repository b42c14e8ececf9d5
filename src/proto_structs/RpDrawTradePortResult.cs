/*
 * Protobuf-net message carrying the shared rpData field and a list of Reward entries. Its layout
 * matches RpDrawBandit tag for tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpDrawTradePortResult")]
    public class RpDrawTradePortResult : IExtensible
    {
        /// <summary>
        /// Null until set or read from field 1. The rewards list, by contrast, is created with the
        /// object and filled by appending.
        /// </summary>
        private RpData _rpData;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// What the draw gave.
        /// </summary>
        [ProtoMember(2, Name = @"rewards", DataFormat = DataFormat.Default)]
        public List<Reward> rewards { get; } = new List<Reward>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
