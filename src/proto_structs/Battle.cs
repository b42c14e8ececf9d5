/*
 * Describes one battle as a protobuf message with thirty-one members. Each side has a TroopInfo,
 * an alliance flag, id and tag, and its feats, camp, icon, level and name. The battle itself has
 * an id, timing, location, result, status, type, coordinates, hijack data and destroyed units.
 * Tags 1 to 30 follow the alphabetical order of the names, with destroyedUnits at 31. Decoding
 * fills only the tags present, every other member stays null, zero or false, and unknown tags are
 * held in the extension object and written back on the next encode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"Battle")]
    public class Battle : IExtensible
    {
        /// <summary>
        /// The attacker and defender members mirror each other: attacker members take tags 1 to 9
        /// and defender members take 12 to 20, in the same order. A new per-side member needs an
        /// unused tag for each side.
        /// </summary>
        private TroopInfo _attacker;
        /// <summary>
        /// A side's alliance strings are null when its tags are absent, so a missing alliance reads
        /// as three nulls rather than empty strings.
        /// </summary>
        private string _attackerAllianceFlag;
        private string _attackerAllianceId;
        private string _attackerAllianceTag;
        /// <summary>
        /// Each side's feats are a separate uint; zero is the default and is not written for either
        /// side.
        /// </summary>
        private uint _attackerGetFeats = default(uint);
        /// <summary>
        /// Camp is a uint here, whereas ArenaPlayerInfo uses CampType and AllianceRankInfo uses an
        /// int.
        /// </summary>
        private uint _attacker_camp = default(uint);
        private string _attacker_icon;
        private uint _attacker_level = default(uint);
        private string _attacker_name;
        /// <summary>
        /// Signed, with zero as the default; zero is not written, so a battle without tag 10 and
        /// one with zero decode the same.
        /// </summary>
        private int _cityWarBossId = default(int);
        /// <summary>
        /// createdAt and startedAt are separate unsigned 64-bit varints; nothing in this class ties
        /// one to the other or orders them.
        /// </summary>
        private ulong _createdAt = default(ulong);
        /// <summary>
        /// Null unless tag 12 is present; attacker and defender share a type, so only tags 1 and 12
        /// tell them apart.
        /// </summary>
        private TroopInfo _defender;
        private string _defenderAllianceFlag;
        private string _defenderAllianceId;
        private string _defenderAllianceTag;
        private uint _defenderGetFeats = default(uint);
        private uint _defender_camp = default(uint);
        private string _defender_icon;
        private uint _defender_level = default(uint);
        private string _defender_name;
        /// <summary>
        /// Null unless tag 21 is present, so reading hijackInfo needs a null check.
        /// </summary>
        private HijackInfo _hijackInfo;
        private string _id;
        /// <summary>
        /// Only true is written; false, the default, leaves tag 23 out.
        /// </summary>
        private bool _lastTurn = default(bool);
        private BattleLocation _location;
        /// <summary>
        /// result is a BattleResultInfo, not the BattleResult type that AllianceRaidHistory uses,
        /// so the two result members are not interchangeable.
        /// </summary>
        private BattleResultInfo _result;
        private ulong _startedAt = default(ulong);
        /// <summary>
        /// status and type declare no DefaultValue, so how an unset value is written depends on the
        /// model's handling of their types.
        /// </summary>
        private BattleStatus _status;
        private BattleType _type;
        /// <summary>
        /// x and y are unsigned like those of AllianceTerritory and sit alongside location; the
        /// class does not keep the two in step.
        /// </summary>
        private uint _x = default(uint);
        private uint _y = default(uint);
        /// <summary>
        /// The only tag outside the alphabetical run. New members must take unused numbers, since
        /// changing an existing tag stops bytes written with the old number from being read into
        /// this member.
        /// </summary>
        private RpUnitList _destroyedUnits;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"attacker", DataFormat = DataFormat.Default)]
        public TroopInfo attacker
        {
            get { return _attacker; }
            set { _attacker = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"attackerAllianceFlag", DataFormat = DataFormat.Default)]
        public string attackerAllianceFlag
        {
            get { return _attackerAllianceFlag; }
            set { _attackerAllianceFlag = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"attackerAllianceId", DataFormat = DataFormat.Default)]
        public string attackerAllianceId
        {
            get { return _attackerAllianceId; }
            set { _attackerAllianceId = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"attackerAllianceTag", DataFormat = DataFormat.Default)]
        public string attackerAllianceTag
        {
            get { return _attackerAllianceTag; }
            set { _attackerAllianceTag = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"attackerGetFeats", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint attackerGetFeats
        {
            get { return _attackerGetFeats; }
            set { _attackerGetFeats = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"attacker_camp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint attacker_camp
        {
            get { return _attacker_camp; }
            set { _attacker_camp = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"attacker_icon", DataFormat = DataFormat.Default)]
        public string attacker_icon
        {
            get { return _attacker_icon; }
            set { _attacker_icon = value; }
        }

        [ProtoMember(8, IsRequired = false, Name = @"attacker_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint attacker_level
        {
            get { return _attacker_level; }
            set { _attacker_level = value; }
        }

        [ProtoMember(9, IsRequired = false, Name = @"attacker_name", DataFormat = DataFormat.Default)]
        public string attacker_name
        {
            get { return _attacker_name; }
            set { _attacker_name = value; }
        }

        [ProtoMember(10, IsRequired = false, Name = @"cityWarBossId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int cityWarBossId
        {
            get { return _cityWarBossId; }
            set { _cityWarBossId = value; }
        }

        [ProtoMember(11, IsRequired = false, Name = @"createdAt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong createdAt
        {
            get { return _createdAt; }
            set { _createdAt = value; }
        }

        [ProtoMember(12, IsRequired = false, Name = @"defender", DataFormat = DataFormat.Default)]
        public TroopInfo defender
        {
            get { return _defender; }
            set { _defender = value; }
        }

        [ProtoMember(13, IsRequired = false, Name = @"defenderAllianceFlag", DataFormat = DataFormat.Default)]
        public string defenderAllianceFlag
        {
            get { return _defenderAllianceFlag; }
            set { _defenderAllianceFlag = value; }
        }

        [ProtoMember(14, IsRequired = false, Name = @"defenderAllianceId", DataFormat = DataFormat.Default)]
        public string defenderAllianceId
        {
            get { return _defenderAllianceId; }
            set { _defenderAllianceId = value; }
        }

        [ProtoMember(15, IsRequired = false, Name = @"defenderAllianceTag", DataFormat = DataFormat.Default)]
        public string defenderAllianceTag
        {
            get { return _defenderAllianceTag; }
            set { _defenderAllianceTag = value; }
        }

        [ProtoMember(16, IsRequired = false, Name = @"defenderGetFeats", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint defenderGetFeats
        {
            get { return _defenderGetFeats; }
            set { _defenderGetFeats = value; }
        }

        [ProtoMember(17, IsRequired = false, Name = @"defender_camp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint defender_camp
        {
            get { return _defender_camp; }
            set { _defender_camp = value; }
        }

        [ProtoMember(18, IsRequired = false, Name = @"defender_icon", DataFormat = DataFormat.Default)]
        public string defender_icon
        {
            get { return _defender_icon; }
            set { _defender_icon = value; }
        }

        [ProtoMember(19, IsRequired = false, Name = @"defender_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint defender_level
        {
            get { return _defender_level; }
            set { _defender_level = value; }
        }

        [ProtoMember(20, IsRequired = false, Name = @"defender_name", DataFormat = DataFormat.Default)]
        public string defender_name
        {
            get { return _defender_name; }
            set { _defender_name = value; }
        }

        [ProtoMember(21, IsRequired = false, Name = @"hijackInfo", DataFormat = DataFormat.Default)]
        public HijackInfo hijackInfo
        {
            get { return _hijackInfo; }
            set { _hijackInfo = value; }
        }

        [ProtoMember(22, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(23, IsRequired = false, Name = @"lastTurn", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool lastTurn
        {
            get { return _lastTurn; }
            set { _lastTurn = value; }
        }

        [ProtoMember(24, IsRequired = false, Name = @"location", DataFormat = DataFormat.Default)]
        public BattleLocation location
        {
            get { return _location; }
            set { _location = value; }
        }

        [ProtoMember(25, IsRequired = false, Name = @"result", DataFormat = DataFormat.Default)]
        public BattleResultInfo result
        {
            get { return _result; }
            set { _result = value; }
        }

        [ProtoMember(26, IsRequired = false, Name = @"startedAt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong startedAt
        {
            get { return _startedAt; }
            set { _startedAt = value; }
        }

        [ProtoMember(27, IsRequired = false, Name = @"status", DataFormat = DataFormat.Default)]
        public BattleStatus status
        {
            get { return _status; }
            set { _status = value; }
        }

        [ProtoMember(28, IsRequired = false, Name = @"type", DataFormat = DataFormat.Default)]
        public BattleType type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Zero is the default for each coordinate and is not written, so a battle at 0,0 carries
        /// neither tag 29 nor tag 30.
        /// </summary>
        [ProtoMember(29, IsRequired = false, Name = @"x", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint x
        {
            get { return _x; }
            set { _x = value; }
        }

        [ProtoMember(30, IsRequired = false, Name = @"y", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint y
        {
            get { return _y; }
            set { _y = value; }
        }

        /// <summary>
        /// Null whenever tag 31 is absent from the bytes, so callers must check it before use.
        /// </summary>
        [ProtoMember(31, IsRequired = false, Name = @"destroyedUnits", DataFormat = DataFormat.Default)]
        public RpUnitList destroyedUnits
        {
            get { return _destroyedUnits; }
            set { _destroyedUnits = value; }
        }

        /// <summary>
        /// Lets protobuf-net keep fields whose tags fall outside 1 to 31. With createIfMissing
        /// false it returns the current store, which is null until such a field has been read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
