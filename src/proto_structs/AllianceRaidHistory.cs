/*
 * Records a finished raid as a protobuf message under tags 1 to 6: both sides, the location, the
 * result, a mass-battle flag and a creation time. Tags follow the alphabetical order of the names,
 * so shared fields get different numbers than in AllianceRaid (location is 3 there and 5 here).
 * The two messages are therefore not interchangeable on the wire.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"AllianceRaidHistory")]
    public class AllianceRaidHistory : IExtensible
    {
        private RaidPlayerInfo _attacker;
        private double _createdAt = default(double);
        private RaidPlayerInfo _defender;
        private bool _isMassBattle = default(bool);
        private BattleLocation _location;
        private BattleResult _result;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"attacker", DataFormat = DataFormat.Default)]
        public RaidPlayerInfo attacker
        {
            get { return _attacker; }
            set { _attacker = value; }
        }

        /// <summary>
        /// DataFormat.Default on a double writes a fixed 8-byte value, unlike the varint ulong
        /// timestamps in AllianceRaid and ArenaHistory, so a reader must use double to decode tag
        /// 2.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"createdAt", DataFormat = DataFormat.Default)]
        [DefaultValue(default(double))]
        public double createdAt
        {
            get { return _createdAt; }
            set { _createdAt = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"defender", DataFormat = DataFormat.Default)]
        public RaidPlayerInfo defender
        {
            get { return _defender; }
            set { _defender = value; }
        }

        /// <summary>
        /// false is the default and is not written.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"isMassBattle", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isMassBattle
        {
            get { return _isMassBattle; }
            set { _isMassBattle = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"location", DataFormat = DataFormat.Default)]
        public BattleLocation location
        {
            get { return _location; }
            set { _location = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"result", DataFormat = DataFormat.Default)]
        public BattleResult result
        {
            get { return _result; }
            set { _result = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
