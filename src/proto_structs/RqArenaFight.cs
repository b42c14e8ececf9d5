/*
 * Holds an RqData message, an opponentId string and an unsigned rank at tags 1 to 3 for
 * protobuf-net.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqArenaFight")]
    public class RqArenaFight : IExtensible
    {
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData { get; set; }

        [ProtoMember(2, IsRequired = false, Name = @"opponentId", DataFormat = DataFormat.Default)]
        public string opponentId { get; set; }

        /// <summary>
        /// Rank 0 is the implicit default of this uint, so it is left out on write, and an absent
        /// rank reads back as 0.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        public uint rank { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
