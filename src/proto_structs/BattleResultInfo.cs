/*
 * Carries a battle's outcome: the remaining units on each side, nested per-unit statistics, a turn
 * count and a winning faction id. The two unit lists are created once and exposed without setters,
 * so deserialization appends into them and callers add items rather than replace the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"BattleResultInfo")]
    public class BattleResultInfo : IExtensible
    {
        /// <summary>
        /// This list is never null. An empty list writes nothing, and reading into a reused
        /// instance adds to whatever the list already holds.
        /// </summary>
        private readonly List<SimpleUnit> _attacker_remains = new List<SimpleUnit>();
        private BattleStatics _battleStatics;
        private readonly List<SimpleUnit> _defender_remains = new List<SimpleUnit>();
        private ulong _total_turns = default(ulong);
        private int _winner_faction_id = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, Name = @"attacker_remains", DataFormat = DataFormat.Default)]
        public List<SimpleUnit> attacker_remains
        {
            get { return _attacker_remains; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"battleStatics", DataFormat = DataFormat.Default)]
        public BattleStatics battleStatics
        {
            get { return _battleStatics; }
            set { _battleStatics = value; }
        }

        [ProtoMember(3, Name = @"defender_remains", DataFormat = DataFormat.Default)]
        public List<SimpleUnit> defender_remains
        {
            get { return _defender_remains; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"total_turns", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong total_turns
        {
            get { return _total_turns; }
            set { _total_turns = value; }
        }

        /// <summary>
        /// Encoded as a plain varint rather than zigzag, so a negative id such as -1 takes ten
        /// bytes on the wire.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"winner_faction_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int winner_faction_id
        {
            get { return _winner_faction_id; }
            set { _winner_faction_id = value; }
        }

        /// <summary>
        /// Unknown fields read from the wire are kept here so that serializing the object again
        /// keeps them. With createIfMissing false, no store is allocated.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
