/*
 * Holds a player's id, name, icon, level, rank, power and camp as a protobuf message, using
 * auto-properties under tags 1 to 7.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_structs
{
    /// <summary>
    /// An arena opponent as ARENA_INFO lists it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ArenaPlayerInfo")]
    public class ArenaPlayerInfo : IExtensible
    {
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.Default)]
        public string playerId { get; set; }

        [ProtoMember(2, IsRequired = false, Name = @"playerName", DataFormat = DataFormat.Default)]
        public string playerName { get; set; }

        [ProtoMember(3, IsRequired = false, Name = @"playerIcon", DataFormat = DataFormat.Default)]
        public string playerIcon { get; set; }

        /// <summary>
        /// None of the numeric members declares a DefaultValue, so whether zeros are written
        /// depends on the serializer's implicit-zero setting; with protobuf-net's usual setting
        /// they are left out.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public uint level { get; set; }

        [ProtoMember(5, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        public uint rank { get; set; }

        /// <summary>
        /// A ulong, so values past uint.MaxValue are kept, unlike the uint Power of ArenaOpponent.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"power", DataFormat = DataFormat.TwosComplement)]
        public ulong power { get; set; }

        [ProtoMember(7, IsRequired = false, Name = @"camp", DataFormat = DataFormat.TwosComplement)]
        public CampType camp { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
