/*
 * Describes one raid as a protobuf message under tags 1 to 5: a RaidPlayerInfo for each side, a
 * BattleLocation, a raidAt count and a RaidType. A member whose tag is missing keeps its field's
 * initial value: null for references, zero otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"AllianceRaid")]
    public class AllianceRaid : IExtensible
    {
        /// <summary>
        /// attacker and defender share one type, so only the tag (1 or 2) tells them apart on the
        /// wire.
        /// </summary>
        private RaidPlayerInfo _attacker;
        private RaidPlayerInfo _defender;
        private BattleLocation _location;
        private ulong _raidAt = default(ulong);
        private RaidType _type;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"attacker", DataFormat = DataFormat.Default)]
        public RaidPlayerInfo attacker
        {
            get { return _attacker; }
            set { _attacker = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"defender", DataFormat = DataFormat.Default)]
        public RaidPlayerInfo defender
        {
            get { return _defender; }
            set { _defender = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"location", DataFormat = DataFormat.Default)]
        public BattleLocation location
        {
            get { return _location; }
            set { _location = value; }
        }

        /// <summary>
        /// Encoded as an unsigned 64-bit varint, so any value up to ulong.MaxValue survives a round
        /// trip; zero matches the declared default and is not written.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"raidAt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong raidAt
        {
            get { return _raidAt; }
            set { _raidAt = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"type", DataFormat = DataFormat.Default)]
        public RaidType type
        {
            get { return _type; }
            set { _type = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
