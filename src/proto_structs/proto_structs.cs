/*
 * Defines data classes that protobuf-net turns into wire messages for a capital war mode, castle
 * skins, a key redemption status and chat messages. The classes hold fields only and do no work of
 * their own. protobuf-net finds each property by its ProtoMember tag, so the tag numbers fix the
 * wire layout, not the property names or their order in the class. Classes whose names start with
 * Rp carry an optional RpData at tag 1 and nest other classes from this namespace, such as two
 * CapitalWarCamp objects inside a building detail or a MessageInfo inside a chat message. Each
 * class also keeps an extension object, so fields it does not declare survive a read followed by a
 * write.
 */
namespace proto_structs {

	/* Implementation of message (rp_capital_war_player_rank) */
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RpCapitalWarPlayerRank")]
	public class RpCapitalWarPlayerRank : global::ProtoBuf.IExtensible {


		/* Implementation of field rpData */
		private RpData _rpData = null;

		/// <summary>
		/// Optional nested message at tag 1. The declared default is null, so protobuf-net writes
		/// it only when it has been assigned. When tag 1 is missing from incoming data the property
		/// stays null, so readers must test it before they use it.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(RpData))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public RpData rpData {
			get { return _rpData; }
			set { _rpData = value; }
		}


		/* Implementation of field _players */
		private readonly global::System.Collections.Generic.List<CapitalWarPlayer> _players = new global::System.Collections.Generic.List<CapitalWarPlayer>();

		/// <summary>
		/// Repeated field at tag 2, not packed: each CapitalWarPlayer is written as its own
		/// length-delimited entry with key byte 0x12 (2×8+2). There is no setter, so protobuf-net
		/// adds decoded players to the list the constructor made. Merging into an instance that
		/// already holds players appends to them instead of replacing them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name = @"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CapitalWarPlayer> players {
			get { return _players; }
		}

		/// <summary>
		/// Stores data for tags this class does not declare. It stays null until protobuf-net asks
		/// for it with createIfMissing true, which it does when it reads an unknown field.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// Passes the field by reference so the library can create the extension lazily and store
		/// it back in this instance. With createIfMissing false and nothing stored yet, the result
		/// is null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/* Implementation of message (capital_war_player) */
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CapitalWarPlayer")]
	public class CapitalWarPlayer : global::ProtoBuf.IExtensible {


		/* Implementation of field rpData */
		private RpData _rpData = null;

		/// <summary>
		/// Each player in a rank list can carry its own RpData or none, separately from the RpData
		/// of the enclosing list.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(RpData))]
		public RpData rpData {
			get { return _rpData; }
			set { _rpData = value; }
		}


		/* Implementation of field playerId */
		private string _playerId;

		/// <summary>
		/// IsRequired true makes protobuf-net write this tag on every serialization once a value is
		/// set, even an empty one, unlike the optional fields that are dropped when they equal
		/// their default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string playerId {
			get { return _playerId; }
			set { _playerId = value; }
		}


		/* Implementation of field name */
		private string _name;

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name {
			get { return _name; }
			set { _name = value; }
		}


		/* Implementation of field score */
		private ulong _score;

		/// <summary>
		/// Unsigned 64-bit value written as a plain varint under key byte 0x20 (4×8+0). A score of
		/// 300 becomes 0xAC 0x02, and the largest ulong takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong score {
			get { return _score; }
			set { _score = value; }
		}


		/* Implementation of field allianceName */
		private string _allianceName;

		/// <summary>
		/// Tags 5 to 8 are four required strings with the same rules as playerId, so they are
		/// written even when a player's alliance strings are empty.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"allianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string allianceName {
			get { return _allianceName; }
			set { _allianceName = value; }
		}


		/* Implementation of field allianceTag */
		private string _allianceTag;

		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"allianceTag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string allianceTag {
			get { return _allianceTag; }
			set { _allianceTag = value; }
		}


		/* Implementation of field allianceFlag */
		private string _allianceFlag;

		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"allianceFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string allianceFlag {
			get { return _allianceFlag; }
			set { _allianceFlag = value; }
		}


		/* Implementation of field allianceId */
		private string _allianceId;

		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"allianceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string allianceId {
			get { return _allianceId; }
			set { _allianceId = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/* Implementation of message (rp_capital_war_building_buffs) */
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RpCapitalWarBuildingBuffs")]
	public class RpCapitalWarBuildingBuffs : global::ProtoBuf.IExtensible {


		/* Implementation of field rpData */
		private RpData _rpData = null;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(RpData))]
		public RpData rpData {
			get { return _rpData; }
			set { _rpData = value; }
		}


		/* Implementation of field _buildingIds */
		private readonly global::System.Collections.Generic.List<uint> _buildingIds = new global::System.Collections.Generic.List<uint>();

		/// <summary>
		/// Repeated uint at tag 2, not packed: ids 5, 7 and 9 go out as three pairs, each made of
		/// key byte 0x10 and a one-byte varint. An empty list writes nothing for this tag. Like the
		/// player list, it is read by appending to the existing list.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name = @"buildingIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> buildingIds {
			get { return _buildingIds; }
		}

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/* Implementation of message (capital_war_camp) */
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CapitalWarCamp")]
	public class CapitalWarCamp : global::ProtoBuf.IExtensible {


		/* Implementation of field power */
		private long _power;

		/// <summary>
		/// Signed 64-bit value encoded as TwosComplement, not ZigZag. Small positive values stay
		/// short, but any negative value, even -1, takes ten bytes on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long power {
			get { return _power; }
			set { _power = value; }
		}


		/* Implementation of field _units */
		private readonly global::System.Collections.Generic.List<FFortressUnit> _units = new global::System.Collections.Generic.List<FFortressUnit>();

		/// <summary>
		/// Each FFortressUnit is a length-delimited nested message under tag 2. The order of the
		/// list is kept when written and when read back.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name = @"units", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<FFortressUnit> units {
			get { return _units; }
		}

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/* Implementation of message (rp_capital_war_building_details) */
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RpCapitalWarBuildingDetails")]
	public class RpCapitalWarBuildingDetails : global::ProtoBuf.IExtensible {


		/* Implementation of field rpData */
		private RpData _rpData = null;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(RpData))]
		public RpData rpData {
			get { return _rpData; }
			set { _rpData = value; }
		}


		/* Implementation of field attacker */
		private CapitalWarCamp _attacker;

		/// <summary>
		/// Tags 2 and 3 both use the CapitalWarCamp layout. No initializer creates them, so both
		/// start as null in a new instance and must be assigned before the message carries any camp
		/// data.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"attacker", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public CapitalWarCamp attacker {
			get { return _attacker; }
			set { _attacker = value; }
		}


		/* Implementation of field defender */
		private CapitalWarCamp _defender;

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"defender", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public CapitalWarCamp defender {
			get { return _defender; }
			set { _defender = value; }
		}


		/* Implementation of field defCamp */
		private CampType _defCamp;

		/// <summary>
		/// Enum written at tag 4 as a varint of its underlying value. Because the field is
		/// required, it is written even when it holds the enum's zero member.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"defCamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public CampType defCamp {
			get { return _defCamp; }
			set { _defCamp = value; }
		}


		/* Implementation of field lastMatchAt */
		private long _lastMatchAt;

		/// <summary>
		/// Tags 5 and 6 are required 64-bit varints written even when zero, so a reader gets an
		/// explicit zero and not an absent field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"lastMatchAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long lastMatchAt {
			get { return _lastMatchAt; }
			set { _lastMatchAt = value; }
		}


		/* Implementation of field takenAt */
		private long _takenAt;

		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"takenAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long takenAt {
			get { return _takenAt; }
			set { _takenAt = value; }
		}


		/* Implementation of field bid */
		private CapitalBuildingId _bid;

		/// <summary>
		/// Required tag 7. DataFormat.Default leaves the encoding to whatever contract
		/// CapitalBuildingId has.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"bid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public CapitalBuildingId bid {
			get { return _bid; }
			set { _bid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/* Implementation of message (capital_war_building_log) */
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CapitalWarBuildingLog")]
	public class CapitalWarBuildingLog : global::ProtoBuf.IExtensible {


		/* Implementation of field id */
		private string _id;

		/// <summary>
		/// Tags 1 to 3 are the only required fields in a log entry. Every field from tag 4 on is
		/// optional and carries a default, so a short entry can hold just these three.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string id {
			get { return _id; }
			set { _id = value; }
		}


		/* Implementation of field type */
		private CapitalWarLogType _type;

		/// <summary>
		/// Enum encoded as a varint of its underlying value, written on every serialization because
		/// it is required.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public CapitalWarLogType type {
			get { return _type; }
			set { _type = value; }
		}


		/* Implementation of field createdAt */
		private long _createdAt;

		/// <summary>
		/// Required signed varint. As with power, a negative value would take ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"createdAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long createdAt {
			get { return _createdAt; }
			set { _createdAt = value; }
		}


		/* Implementation of field attacker */
		private string _attacker = "";

		/// <summary>
		/// Starts as "" and declares "" as its default, so protobuf-net skips it on write while it
		/// is still empty. A reader gets "" both when the value was never set and when it was set
		/// to an empty string.
		/// </summary>
		[global::System.ComponentModel.DefaultValue("")]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"attacker", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string attacker {
			get { return _attacker; }
			set { _attacker = value; }
		}


		/* Implementation of field attackerWinTimes */
		private int _attackerWinTimes = default(int);

		/// <summary>
		/// Zero is the default, so only a nonzero count is written. A count of 3 becomes key byte
		/// 0x28 (5×8) followed by 0x03.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"attackerWinTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int attackerWinTimes {
			get { return _attackerWinTimes; }
			set { _attackerWinTimes = value; }
		}


		/* Implementation of field attackerCamp */
		private CampType _attackerCamp = CampType.CAMP_TYPE_NEUTRAL;

		/// <summary>
		/// Both the initializer and the declared default are CAMP_TYPE_NEUTRAL. A neutral value is
		/// therefore never written, and a reader that finds no tag 6 still gets neutral, so both
		/// sides agree.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(CampType.CAMP_TYPE_NEUTRAL)]
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"attackerCamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public CampType attackerCamp {
			get { return _attackerCamp; }
			set { _attackerCamp = value; }
		}


		/* Implementation of field defender */
		private string _defender = "";

		/// <summary>
		/// Mirrors field 4 at tag 7: empty by default and left off the wire while empty. Key byte
		/// 0x3A (7×8+2) when present.
		/// </summary>
		[global::System.ComponentModel.DefaultValue("")]
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"defender", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string defender {
			get { return _defender; }
			set { _defender = value; }
		}


		/* Implementation of field defenderWinTimes */
		private int _defenderWinTimes = default(int);

		/// <summary>
		/// Mirrors field 5 at tag 8: only nonzero counts are written, under key byte 0x40.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"defenderWinTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int defenderWinTimes {
			get { return _defenderWinTimes; }
			set { _defenderWinTimes = value; }
		}


		/* Implementation of field defenderCamp */
		private CampType _defenderCamp = CampType.CAMP_TYPE_NEUTRAL;

		/// <summary>
		/// Mirrors field 6 at tag 9: neutral when unset, and neutral is never sent.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(CampType.CAMP_TYPE_NEUTRAL)]
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"defenderCamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public CampType defenderCamp {
			get { return _defenderCamp; }
			set { _defenderCamp = value; }
		}


		/* Implementation of field winner */
		private int _winner = default(int);

		/// <summary>
		/// A plain int, not an enum or a bool. Because 0 is the default and is left off the wire, a
		/// reader cannot tell an explicit 0 from an unset value.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"winner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int winner {
			get { return _winner; }
			set { _winner = value; }
		}


		/* Implementation of field isAttMass */
		private bool _isAttMass = default(bool);

		/// <summary>
		/// Only true is written, as key byte 0x58 (11×8) followed by 0x01. False is the default and
		/// is omitted.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"isAttMass", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isAttMass {
			get { return _isAttMass; }
			set { _isAttMass = value; }
		}


		/* Implementation of field isDefMass */
		private bool _isDefMass = default(bool);

		/// <summary>
		/// Same rule at tag 12: true goes out as 0x60 0x01, and false adds no bytes.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"isDefMass", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isDefMass {
			get { return _isDefMass; }
			set { _isDefMass = value; }
		}


		/* Implementation of field bombBuilding */
		private string _bombBuilding = "";

		/// <summary>
		/// Optional string at tag 13 with key byte 0x6A (13×8+2). It is written only when not
		/// empty.
		/// </summary>
		[global::System.ComponentModel.DefaultValue("")]
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"bombBuilding", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string bombBuilding {
			get { return _bombBuilding; }
			set { _bombBuilding = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// As in the other classes, tags outside 1 to 13 are kept here so that a reader with this
		/// layout passes newer log fields along unchanged.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/* Implementation of message (rp_capital_war_building_log_list) */
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RpCapitalWarBuildingLogList")]
	public class RpCapitalWarBuildingLogList : global::ProtoBuf.IExtensible {


		/* Implementation of field rpData */
		private RpData _rpData = null;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(RpData))]
		public RpData rpData {
			get { return _rpData; }
			set { _rpData = value; }
		}


		/* Implementation of field isFull */
		private bool _isFull;

		/// <summary>
		/// Required bool, always written, false included, as key byte 0x10 followed by 0x00 or
		/// 0x01.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"isFull", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isFull {
			get { return _isFull; }
			set { _isFull = value; }
		}


		/* Implementation of field _list */
		private readonly global::System.Collections.Generic.List<CapitalWarBuildingLog> _list = new global::System.Collections.Generic.List<CapitalWarBuildingLog>();

		/// <summary>
		/// Repeated log entries at tag 3, each one a nested CapitalWarBuildingLog. They are read by
		/// appending to the list the constructor made, and an empty list writes no tag 3 at all.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CapitalWarBuildingLog> list {
			get { return _list; }
		}


		/* Implementation of field bid */
		private CapitalBuildingId _bid;

		/// <summary>
		/// Required tag 4, placed after the list. Tag order on the wire follows the tag numbers,
		/// not the position of the fields in this class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"bid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public CapitalBuildingId bid {
			get { return _bid; }
			set { _bid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/* Implementation of message (rp_capital_war_event_info) */
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RpCapitalWarEventInfo")]
	public class RpCapitalWarEventInfo : global::ProtoBuf.IExtensible {


		/* Implementation of field rpData */
		private RpData _rpData = null;

		[global::System.ComponentModel.DefaultValue(default(RpData))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public RpData rpData {
			get { return _rpData; }
			set { _rpData = value; }
		}


		/* Implementation of field isOpen */
		private bool _isOpen;

		/// <summary>
		/// Required bool at tag 2, sent even when false, so a reader always gets an explicit value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"isOpen", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isOpen {
			get { return _isOpen; }
			set { _isOpen = value; }
		}


		/* Implementation of field openAt */
		private long _openAt;

		/// <summary>
		/// Required signed varint at tag 3, written even when zero. The class does not link it to
		/// isOpen, so either can be set without the other.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"openAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long openAt {
			get { return _openAt; }
			set { _openAt = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/* Implementation of message (CastleSkin) */
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CastleSkin")]
	public class CastleSkin : global::ProtoBuf.IExtensible {


		/* Implementation of field skinId */
		private long _skinId;

		/// <summary>
		/// Tags begin at 2, and no property claims tag 1. If incoming data carries tag 1, it goes
		/// to the extension object instead of being dropped, and it is written back on the next
		/// serialization.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"skinId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long skinId {
			get { return _skinId; }
			set { _skinId = value; }
		}


		/* Implementation of field BeginTime */
		private long _BeginTime;

		/// <summary>
		/// Tags 3 and 4 are required longs. The class stores both as given, with no check between
		/// them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"BeginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long BeginTime {
			get { return _BeginTime; }
			set { _BeginTime = value; }
		}


		/* Implementation of field EndTime */
		private long _EndTime;

		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"EndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long EndTime {
			get { return _EndTime; }
			set { _EndTime = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/* Implementation of message (CastleSkinList) */
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CastleSkinList")]
	public class CastleSkinList : global::ProtoBuf.IExtensible {


		/* Implementation of field chosen */
		private long _chosen;

		/// <summary>
		/// Required long kept apart from the list. Nothing in this class ties it to a skinId in the
		/// list, so any match is left to the code that reads it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"chosen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long chosen {
			get { return _chosen; }
			set { _chosen = value; }
		}


		/* Implementation of field _list */
		private readonly global::System.Collections.Generic.List<CastleSkin> _list = new global::System.Collections.Generic.List<CastleSkin>();

		/// <summary>
		/// Repeated CastleSkin entries at tag 2, appended to the existing list on read.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CastleSkin> list {
			get { return _list; }
		}

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/* Implementation of message (rp_castle_skin_list) */
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RpCastleSkinList")]
	public class RpCastleSkinList : global::ProtoBuf.IExtensible {


		/* Implementation of field rpData */
		private RpData _rpData = null;

		[global::System.ComponentModel.DefaultValue(default(RpData))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public RpData rpData {
			get { return _rpData; }
			set { _rpData = value; }
		}


		/* Implementation of field list */
		private CastleSkinList _list = null;

		/// <summary>
		/// Unlike the other Rp classes, which hold their repeated fields directly, this one wraps a
		/// whole CastleSkinList as an optional nested message at tag 2. When null it is left off
		/// the wire, and a reader then gets null, not an empty list object.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(CastleSkinList))]
		public CastleSkinList list {
			get { return _list; }
			set { _list = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/* Implementation of message (rp_use_cdkey) */
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RpUseCDKey")]
	public class RpUseCDKey : global::ProtoBuf.IExtensible {


		/* Implementation of field rpData */
		private RpData _rpData = null;

		[global::System.ComponentModel.DefaultValue(default(RpData))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public RpData rpData {
			get { return _rpData; }
			set { _rpData = value; }
		}


		/* Implementation of field status */
		private uint _status;

		/// <summary>
		/// Required unsigned varint at tag 2, written even when zero. A status of 200 becomes key
		/// byte 0x10 followed by 0xC8 0x01.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint status {
			get { return _status; }
			set { _status = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/* Implementation of message (rp_chat_message) */
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RpChatMessage")]
	public class RpChatMessage : global::ProtoBuf.IExtensible {


		/* Implementation of field rpData */
		private RpData _rpData = null;

		[global::System.ComponentModel.DefaultValue(default(RpData))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public RpData rpData {
			get { return _rpData; }
			set { _rpData = value; }
		}


		/* Implementation of field msgType */
		private ChatMsgType _msgType;

		/// <summary>
		/// Tags 2 and 3 are enums written as varints and required, so both go out even at their
		/// zero members.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"msgType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ChatMsgType msgType {
			get { return _msgType; }
			set { _msgType = value; }
		}


		/* Implementation of field chatChannelType */
		private ChatChannelType _chatChannelType;

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"chatChannelType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ChatChannelType chatChannelType {
			get { return _chatChannelType; }
			set { _chatChannelType = value; }
		}


		/* Implementation of field chatChannel */
		private string _chatChannel;

		/// <summary>
		/// Required string at tag 4, written even when empty.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"chatChannel", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string chatChannel {
			get { return _chatChannel; }
			set { _chatChannel = value; }
		}


		/* Implementation of field isSystem */
		private bool _isSystem;

		/// <summary>
		/// Required bool, sent even when false.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"isSystem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isSystem {
			get { return _isSystem; }
			set { _isSystem = value; }
		}


		/* Implementation of field senderPlayerInfo */
		private RpPlayerInfo _senderPlayerInfo = null;

		/// <summary>
		/// Optional nested message at tag 6, left out while null. A reader must null-check it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"senderPlayerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(RpPlayerInfo))]
		public RpPlayerInfo senderPlayerInfo {
			get { return _senderPlayerInfo; }
			set { _senderPlayerInfo = value; }
		}


		/* Implementation of field sendAt */
		private ulong _sendAt;

		/// <summary>
		/// Unsigned varint under key byte 0x38 (7×8), always written because it is required.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"sendAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong sendAt {
			get { return _sendAt; }
			set { _sendAt = value; }
		}


		/* Implementation of field messageInfo */
		private MessageInfo _messageInfo;

		/// <summary>
		/// Required nested message at tag 8. With no initializer it starts as null in a new
		/// instance, and the text itself sits inside this object.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"messageInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public MessageInfo messageInfo {
			get { return _messageInfo; }
			set { _messageInfo = value; }
		}


		/* Implementation of field msgId */
		private string _msgId = "";

		/// <summary>
		/// Optional string at tag 9, left off the wire while it equals "".
		/// </summary>
		[global::System.ComponentModel.DefaultValue("")]
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"msgId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string msgId {
			get { return _msgId; }
			set { _msgId = value; }
		}


		/* Implementation of field IPPos */
		private IPPosInfo _IPPos = null;

		/// <summary>
		/// Optional nested message at tag 10, written as key byte 0x52 (10×8+2) and a length prefix
		/// only when assigned.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(IPPosInfo))]
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"IPPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public IPPosInfo IPPos {
			get { return _IPPos; }
			set { _IPPos = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/* Implementation of message (message_info) */
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MessageInfo")]
	public class MessageInfo : global::ProtoBuf.IExtensible {


		/* Implementation of field chatMessage */
		private string _chatMessage;

		/// <summary>
		/// Required string at tag 1, sent even when empty, so a reader always gets a value and
		/// never null from a well-formed message.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"chatMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string chatMessage {
			get { return _chatMessage; }
			set { _chatMessage = value; }
		}


		/* Implementation of field useI18n */
		private bool _useI18n;

		/// <summary>
		/// Required bool at tag 2. The class does not tie it to messageI18nInfo: either can be set
		/// without the other, so a reader should check both.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"useI18n", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool useI18n {
			get { return _useI18n; }
			set { _useI18n = value; }
		}


		/* Implementation of field messageI18nInfo */
		private I18nContent _messageI18nInfo = null;

		/// <summary>
		/// Optional nested content at tag 3, omitted while null.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(I18nContent))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"messageI18nInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public I18nContent messageI18nInfo {
			get { return _messageI18nInfo; }
			set { _messageI18nInfo = value; }
		}


		/* Implementation of field shareInfo */
		private ChatShareInfo _shareInfo = null;

		/// <summary>
		/// Optional nested message at tag 4, left off the wire while null.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(ChatShareInfo))]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"shareInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ChatShareInfo shareInfo {
			get { return _shareInfo; }
			set { _shareInfo = value; }
		}


		/* Implementation of field trans */
		private TextWithTrans _trans = null;

		/// <summary>
		/// Optional nested message at tag 5, omitted while null. Tags 3 to 5 are independent of one
		/// another, so any mix of them may arrive.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(TextWithTrans))]
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"trans", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public TextWithTrans trans {
			get { return _trans; }
			set { _trans = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/* Implementation of message (IPPosInfo) */
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"IPPosInfo")]
	public class IPPosInfo : global::ProtoBuf.IExtensible {


		/* Implementation of field pr1 */
		private string _pr1 = "";

		/// <summary>
		/// Tags 1 to 5 follow one rule: each string starts as "" and is written only after it is
		/// set to something else, so an instance left unchanged serializes to zero bytes.
		/// </summary>
		[global::System.ComponentModel.DefaultValue("")]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"pr1", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string pr1 {
			get { return _pr1; }
			set { _pr1 = value; }
		}


		/* Implementation of field pr2 */
		private string _pr2 = "";

		[global::System.ComponentModel.DefaultValue("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pr2", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string pr2 {
			get { return _pr2; }
			set { _pr2 = value; }
		}


		/* Implementation of field pr3 */
		private string _pr3 = "";

		[global::System.ComponentModel.DefaultValue("")]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"pr3", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string pr3 {
			get { return _pr3; }
			set { _pr3 = value; }
		}


		/* Implementation of field pr4 */
		private string _pr4 = "";

		[global::System.ComponentModel.DefaultValue("")]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"pr4", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string pr4 {
			get { return _pr4; }
			set { _pr4 = value; }
		}


		/* Implementation of field pr5 */
		private string _pr5 = "";

		[global::System.ComponentModel.DefaultValue("")]
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"pr5", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string pr5 {
			get { return _pr5; }
			set { _pr5 = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// Keeps any tag above 5 from incoming data, so a newer sender's extra fields are written
		/// back unchanged.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
