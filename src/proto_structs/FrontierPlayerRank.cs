/*
 * Holds one frontier ranking row as a protobuf-net message: a player name, an alliance name and an
 * integer score. It uses auto-properties instead of explicit backing fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"FrontierPlayerRank")]
    public class FrontierPlayerRank : IExtensible
    {
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name { get; set; }

        [ProtoMember(2, IsRequired = false, Name = @"allianceName", DataFormat = DataFormat.Default)]
        public string allianceName { get; set; }

        /// <summary>
        /// The score has no DefaultValue attribute. Its varint encoding makes a score of 250 two
        /// bytes long, and a negative score ten bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"score", DataFormat = DataFormat.TwosComplement)]
        public int score { get; set; }

        /// <summary>
        /// Stores fields this class does not declare, so they are kept across a read-then-write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
